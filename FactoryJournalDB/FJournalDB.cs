/*
 * Hands callers a journal data access object typed as IJournalDB.
 */
using InterFaceFinance;

namespace FactoryJournalDB
{
    public class FJournalDB
    {
        public IJournalDB JournalDB()
        {
            // Each call returns a new instance; none is cached.
            return new DataAccess.ClsJournalDB();
        }
    }
}
