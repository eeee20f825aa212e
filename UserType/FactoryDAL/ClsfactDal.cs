/*
 * Creates IDAL objects so callers depend only on the interface.
 */
using Interfaces;
using UserTypeDal;

namespace FactoryDAL
{
    public class ClsfactDal
    {
        public IDAL CreateDalObject()
        {
            // Each call returns a fresh instance; nothing is cached.
            return new ClsUserDal();
        }
    }
}
