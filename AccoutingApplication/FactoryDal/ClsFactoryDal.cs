using Interfaces;
using AccountingDal;

namespace FactoryDal
{
    public class ClsFactoryDal
    {
        /// <summary>
        /// Each call returns a new AccountDAL; nothing is cached or shared.
        /// </summary>
        public IDAL CreateDalObject()
        {
            return new AccountDAL();
        }
    }
}
