/*
 * Hands out a new ClsProperty, typed as IProperty, on every call.
 */
using Interfaces;
using Propertycs;

namespace FactoryBo
{
    public class ClsFactory
    {
        public IProperty CreateProperty()
        {
            return new ClsProperty();
        }
    }
}
