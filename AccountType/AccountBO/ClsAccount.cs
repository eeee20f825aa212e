using Interfaces;
using FactoryDal;
using System.Data.SqlClient;

namespace AccountBO
{
    public class ClsAccount : IAccount
    {
        private string _strAccountType;
        private int _intId;

        public string AccountType
        {
            get
            {
                return _strAccountType;
            }
            set
            {
                _strAccountType = value;
            }
        }

        /// <summary>
        /// Each call gets a fresh data-access object from the factory and hands it this whole
        /// account.
        /// </summary>
        public void Submit()
        {
            ClsfactoryDal obCls = new ClsfactoryDal();
            IDAL obIbal = obCls.CreateDalObject();
            obIbal.Submit(this);
        }

        /// <summary>
        /// The returned reader is still open; the caller must close or dispose it, as a
        /// SqlDataReader holds its connection until closed.
        /// </summary>
        public SqlDataReader getData()
        {
            ClsfactoryDal obCls = new ClsfactoryDal();
            IDAL obIbal = obCls.CreateDalObject();
            return obIbal.getData();
        }
        public int Id
        {
            get
            {
                return _intId;
            }
            set
            {
                _intId = value;
            }
        }

        public void Load()
        {
            ClsfactoryDal obCls = new ClsfactoryDal();
            IDAL obIbal = obCls.CreateDalObject();
            obIbal.Load(this);
        }

        public void Delete()
        {
            ClsfactoryDal oncls = new ClsfactoryDal();
            IDAL objIbal = oncls.CreateDalObject();
            objIbal.Delete(this);
        }
    }
}
