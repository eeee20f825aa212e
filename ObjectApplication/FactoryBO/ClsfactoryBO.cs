/*
 * Produces business objects that callers see only as IObjects.
 */
using Interfaces;
using ObjectBO;

namespace FactoryBO
{
    public class ClsfactoryBO
    {
        public IObjects CreateObject()
        {
            // Each call returns a fresh instance, never a shared one.
            return new ClsObjectBO();
        }
    }
}
