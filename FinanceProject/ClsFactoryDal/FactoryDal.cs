/*
 * Supplies data access objects, each a new MSTDAL typed as IDal.
 */
using ProductDal;		//添加Dal层的引用

namespace ClsFactoryDal
{
    public class FactoryDal
    {
        public Intproduct.IDal CreateDalObject()
        {
            return new ProductDal.MSTDAL();
        }
    }
}
