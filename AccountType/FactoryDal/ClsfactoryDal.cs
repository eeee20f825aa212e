using Interfaces;
using AccountDAL;

namespace FactoryDal
{
    public class ClsfactoryDal
    {
        /// <summary>
        /// Each call returns a new ClsAccountDal; nothing is cached or shared.
        /// </summary>
        public IDAL CreateDalObject()
        {
            return new ClsAccountDal();
        }
    }
}
