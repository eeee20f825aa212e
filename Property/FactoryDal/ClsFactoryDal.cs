/*
 * Each call builds a new PropertyDal.ClsPropertyDal, returned as IDAL.
 */
using Interfaces;

namespace FactoryDal
{
    public class ClsFactoryDal
    {
        public IDAL CreateDalObject()
        {
            return new PropertyDal.ClsPropertyDal();
        }
    }
}
