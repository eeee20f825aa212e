/*
 * Creates a new ProductCs on each call, returned typed as Intproduct.IProduct.
 */
using ProductBO;

namespace ClsFactoryBo
{
    public class FactoryBO
    {
        public Intproduct.IProduct CreateProduct()
        {
            return new ProductCs();
        }
    }
}
