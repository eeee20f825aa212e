/*
 * Holds an account type and id, and hands persistence to a data-access object. Submit, Load,
 * Delete and getData each build a new factory, ask it for an IDAL and forward the call. Every
 * method but getData passes this account to the IDAL. No factory or IDAL is kept between calls.
 */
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

        public void Submit()
        {
            ClsfactoryDal factory = new ClsfactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            dalObj.Submit(this);
        }

        public SqlDataReader getData()
        {
            ClsfactoryDal factory = new ClsfactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            // The reader is returned as the IDAL gives it; this method never closes it, so the
            // caller must.
            return dalObj.getData();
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
            ClsfactoryDal factory = new ClsfactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            dalObj.Load(this);
        }

        public void Delete()
        {
            ClsfactoryDal factory = new ClsfactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            dalObj.Delete(this);
        }
    }
}
