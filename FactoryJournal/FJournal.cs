/*
 * Creates journal and transaction objects behind finance interfaces; every call returns a new
 * instance.
 */
namespace FactoryJournal
{
    public class FJournal
    {
        public InterFaceFinance.IJournal Journal()
        {
            return new Journals.clsJournal();
        }

        public InterFaceFinance.ITransaction Transaction()
        {
            return new Journals.clsTransaction();
        }
    }
}
