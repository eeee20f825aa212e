/*
 * Creates ClsAccount objects and hands them out typed as IAccount.
 */
using Interfaces;
namespace FactoryBO
{
   public class ClsfactoryBo
    
    {
        public IAccount CreateAccount()
        {
            // Each call returns a new object; no instance is shared.
            return new AccountBO.ClsAccount();
        }
    }
}
