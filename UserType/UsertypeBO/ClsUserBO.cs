/*
 * Holds a user's id and name and passes itself to a data-access object to be saved, loaded or
 * deleted. Each call gets a new IDAL object from a ClsfactDal factory and hands it this instance,
 * so the two properties carry the data.
 */
using Interfaces;
using FactoryDAL;

namespace UsertypeBO
{
    public class ClsUserBO :IUser
    {
        int _Id;
        string _strUserName;
        public int Id
        {
            get
            { return _Id; }
            set
            {
                _Id = value;
            }
        }
        public string UserName
        {
            get
            {
                return _strUserName;
            }
            set
            {
                _strUserName = value;
            }
        }
        /// <summary>
        /// Gets a fresh IDAL object from the factory and passes it this instance.
        /// </summary>
        public void  Sumbit()
        {
            ClsfactDal classFactory = new ClsfactDal();
            IDAL dalObj = classFactory.CreateDalObject();
            dalObj.Sumbit(this);
        }
        public void Load()
        {
            ClsfactDal classFactory = new ClsfactDal();
            IDAL dalObj = classFactory.CreateDalObject();
            dalObj.Load(this);
        }
        public void Delete()
        {
            ClsfactDal classFactory = new ClsfactDal();
            IDAL dalObj = classFactory.CreateDalObject();
            dalObj.Delete(this);
        }
        /// <summary>
        /// Uses neither property, and does not close or dispose the reader it returns.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader getData()
        {
            ClsfactDal classFactory = new ClsfactDal();
            IDAL dalObj = classFactory.CreateDalObject();
            return dalObj.getData();
        }
    }
}
