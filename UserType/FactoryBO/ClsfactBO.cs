/*
 * Creates a new ClsUserBO on each call, returned as IUser.
 */
using Interfaces;
using UsertypeBO;
namespace FactoryBO
{
    public class ClsfactBO
    {
        public IUser CreateUserType()
        {
            return new ClsUserBO();
        }
    }
}
