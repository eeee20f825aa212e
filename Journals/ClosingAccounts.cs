/*
 * Closes a company's current financial year. It loads the financial-year rows for the present date
 * and company and takes a year id from them. It then makes two UpdateFinancialYear calls, first
 * with that id and then with 0, passing itself as the second argument. If either call returns 0,
 * an exception is raised.
 */
using System;
using InterFaceFinance;
using FactoryJournalDB;
using System.Data;

namespace Journals
{
    public class ClosingAccounts :ICloseAccount
    {
        private DateTime _dtstartdate;
        private DateTime _dtenddate;
        private string _isactive;
        private int _companyid;
        FJournalDB objFJournalDB = new FJournalDB();
        IJournalDB iJournalDB;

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

        public  DateTime StartDate
       {
           get
           {
               return _dtstartdate;
           }
           set
           {
               _dtstartdate = value;
           }
       }

        public DateTime EndDate
       {
           get
           {
               return _dtenddate;
           }
           set
           {
               _dtenddate = value;
           }
       }

        public void CloseAccount(int CompanyID)
        {
            DataSet dstemp;
            int i=0;
            int MaxYearID=0;
            string strDate = Convert.ToString(DateTime.Now);
            iJournalDB = objFJournalDB.JournalDB();
            dstemp = (DataSet)iJournalDB.LoadFinancialYear(strDate, CompanyID);
            // MaxYearID ends as the year_id of the last row in the table, whatever that value is;
            // with no rows it stays 0.
            foreach (DataRow row in dstemp.Tables["financialYear"].Rows)
            {
                MaxYearID = Convert.ToInt32(row["year_id"]);
            }
            i = (int)iJournalDB.UpdateFinancialYear(MaxYearID,this);
            // The second update runs only if the first returned a nonzero result, and its own
            // result then decides whether the error below is raised.
            if (i !=0)
            {
                i = (int)iJournalDB.UpdateFinancialYear(0,this);
            }
            if (i == 0)
            {
                throw new Exception("Error in closing accounts");
            }
        }
    }
}
