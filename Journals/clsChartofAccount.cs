/*
 * Holds one chart-of-accounts entry (number, description, id, account type, company) and hands it
 * to a journal data layer that an FJournalDB factory supplies. LoadChartofAccount and
 * ISControlChartofAccount fetch a fresh IJournalDB on every call. InsertChartofAccounts reuses the
 * cached one if a previous call set it. Insert passes the whole object to the data layer, so its
 * properties must be filled before it is called.
 */
using System;
using InterFaceFinance;
using FactoryJournalDB;

namespace Journals
{
    public class clsChartofAccount : IChartofAccounts
    {
        /// <summary>
        /// Cached data-layer handle; it stays null until one of the methods below assigns it.
        /// </summary>
        private IJournalDB iJournalDB;
        FJournalDB objFJournalDB = new FJournalDB();
        int _accountnumber;
        string _description;
        int _chartaccID;
        int _companyid;
        int _acctypeID;
        
        #region"Properties"
        public int AccountNumber
        {
            get
            {
                return _accountnumber;
            }
            set
            {
                _accountnumber = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }

        }

        public int ChartofAccID
        {
            get
            {
                return _chartaccID;
            }
            set
            {
                _chartaccID = value;
            }
        }


        public int AccountTypeID
        {
            get
            {
                return _acctypeID;
            }
            set
            {
                _acctypeID = value;
            }
        }

        public int Company_id
        {
            get
            {
                return _companyid;
            }
            set
            {
                _companyid = value;
            }
        }
        #endregion


        
        public object LoadChartofAccount(int CompanyId)
        {
            this.iJournalDB = objFJournalDB.JournalDB();
            return iJournalDB.LoadChartofAccount(CompanyId);
        }

        /// <summary>
        /// Runs two lookups: the first finds the account's row, and that row's "id" value is then
        /// used as the second argument of a second lookup. The result is true only when the first
        /// lookup finds a row and the second finds none. For example, if the first row has id 7 and
        /// EditChartofAccount(0, 7, CompanyId) returns no rows, the result is true.
        /// </summary>
        public bool ISControlChartofAccount(int ChartofAccountID, int CompanyId)
        {
            this.iJournalDB = objFJournalDB.JournalDB();
            System.Data.DataSet Ds = (System.Data.DataSet)iJournalDB.EditChartofAccount(ChartofAccountID, 0, CompanyId);
            System.Data.DataSet Ds1;        
            
            if (Ds.Tables[0].Rows.Count != 0)
            {
                // Convert.ToInt32 throws on a non-numeric value.
                Ds1 = (System.Data.DataSet)iJournalDB.EditChartofAccount(0, System.Convert.ToInt32(Ds.Tables[0].Rows[0]["id"].ToString()), CompanyId);
                if (Ds1.Tables[0].Rows.Count == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // No row was found for the given account, so the result is false.
            return false;
        }

        /// <summary>
        /// Sends this object, with the flag passed through as given, to InsertChartofAccountDB.
        /// </summary>
        public void  InsertChartofAccounts(bool IsControlofAccount)
        {
            int RetValue;
            if (this.iJournalDB == null)
            {
                this.iJournalDB = objFJournalDB.JournalDB();
            }
            if (IsControlofAccount == true)
            {
                RetValue = iJournalDB.InsertChartofAccountDB(this, true);
            }
            if (IsControlofAccount == false)
            {
                RetValue = iJournalDB.InsertChartofAccountDB(this, false);
            }
                
        }

        
      
        


    }
}
