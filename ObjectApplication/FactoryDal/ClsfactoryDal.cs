using Interfaces;
using ObjectDAL;

namespace FactoryDal
{
    /// <summary>
    /// ClsfactoryDal is a class that creates DAL (Data Access Layer) objects.
    /// </summary>
    public class ClsfactoryDal
    {
        /// <summary>
        /// Create a DAL object
        /// </summary>
        public IDAL CreateDalObject()
        {
            // Each call returns a new ClsObjectDal, so callers never share one instance through
            // this factory.
            return new ClsObjectDal();
        }
    }
}
