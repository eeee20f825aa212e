/*
 * Keeps an account's id, date range and active flag, and passes the whole object to a data-access
 * object to save, load and delete it. Every operation builds a new factory and data-access object,
 * so nothing is shared between calls.
 */
using System;
using Interfaces;
using System.Data.SqlClient;

using FactoryDal;
namespace AccountingBO
{
    public class AccountBO : IAccounting
    {
        int _Id;
        DateTime _Fromdt;
        DateTime _Todt;
        bool _Active;
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        public DateTime Fromdate
        {
            get { return this._Fromdt; }
            set { this._Fromdt = value; }
        }
        public DateTime ToDate
        {
            get { return this._Todt; }
            set { this._Todt = value; }
        }

        public bool Active
        {
            get { return this._Active; }
            set { this._Active = value; }
        }
        public void Save()
        {
            ClsFactoryDal factory = new ClsFactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            // Hands over this instance, so the data-access object sees the property values as they
            // stand at the moment of the call.
            dalObj.Save(this);
        }

        public void Load()
        {
            ClsFactoryDal factory = new ClsFactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            dalObj.Load(this);
        }

        public void Delete()
        {
            ClsFactoryDal factory = new ClsFactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            dalObj.Delete(this);
        }

        public SqlDataReader getData()
        {
            ClsFactoryDal factory = new ClsFactoryDal();
            IDAL dalObj = factory.CreateDalObject();
            // Passes no arguments, so this record's Id, dates and flag play no part in which rows
            // come back.
            return dalObj.getData();
        }
    }
}
