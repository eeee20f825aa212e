/*
 * Builds one journal entry and writes it. addTransaction collects debit and credit lines into a
 * clsTransactions collection. Update checks that the sides balance, validates the header against
 * the company's financial year, then inserts the header and each line inside one TransactionScope.
 * SetJournalUI fills the header properties from a stored journal, and the Load methods return data
 * sets from the journal database layer. Every database method fetches a fresh IJournalDB from the
 * factory into the shared iJournalDB field before using it.
 */
using System;
using InterFaceFinance;
using FactoryJournalDB;
using System.Data;
using System.Transactions;


namespace Journals
{
    public class clsJournal :IJournal
    {
        private IJournalDB iJournalDB;
        FJournalDB objFJournalDB = new FJournalDB();
        /// <summary>
        /// Holds the lines added by addTransaction in the order they were added; Update writes them
        /// all under the new journal id.
        /// </summary>
        clsTransactions objTransactions = new clsTransactions();
        clsTransaction objTransaction = new clsTransaction();
        clsChartofAccount objChartAccount = new clsChartofAccount();

        private string _strReceiptNumber;
        private DateTime _dtJournalDate;
        private string _strDescription;
        private int _intAccId;
        private int _intAccPeriod;
        private int _companyid;

        public int CompanyID 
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
        public string ReceiptNumber
        {
            get
            {
                return _strReceiptNumber;
            }
            set
            {
                _strReceiptNumber = value;
            }
        }
        public string Description
        {
            get
            {
                return _strDescription;
            }
            set
            {
                _strDescription = value;
            }
        }
        public int AccType
        {
            get
            {
                return _intAccId;
            }
            set
            {
                _intAccId = value;
            }
        }
        public int AccPeriod
        {
            get
            {
                return _intAccPeriod;
            }
            set
            {
                _intAccPeriod = value;
            }
        }
        public DateTime JournalDate
        {
            get
            {
                return _dtJournalDate;
            }
            set
            {
                _dtJournalDate = value;
            }
        }
        
        public bool ISFinancialYear(DateTime Jdate)
        {
            return false;
        }

        /// <summary>
        /// The account must pass ISControlChartofAccount for the current CompanyID, so CompanyID
        /// has to be set before lines are added. The side value is not checked here: 1 counts as
        /// debit and 0 as credit in the balance check, and any other value is rejected only when
        /// Update validates each line.
        /// </summary>
        public void addTransaction(double dblAmount, int intDebitCredit, int intChartofAccount)
        {
            
            bool isControl;
            isControl = objChartAccount.ISControlChartofAccount(intChartofAccount,CompanyID);
            if (isControl)
            {
                objTransactions.AddTransaction(intChartofAccount, intDebitCredit, dblAmount);
            }
            else
            {
                throw new Exception("Invalid Chart of Account");
            }
        }

        public void Update()
        {
            int intJournalId;
            iJournalDB = objFJournalDB.JournalDB();
            bool bln;
            // The balance check and the header checks both run before any database write, so a
            // failure at this point writes nothing; a line that fails its own validation is caught
            // later, inside the scope.
            bln = objTransactions.DeBitCreDit_Chk();
            if (bln==true)
            {
                JournalValidation();
                // The header is inserted first because every line needs the journal id it returns;
                // if a line insert then throws, the scope is never completed, so nothing stays
                // written.
                using (TransactionScope scope = new TransactionScope())
                {
                    intJournalId = iJournalDB.InsertJournals(this);
                    foreach (clsTransaction Tran in objTransactions)
                    {
                        Tran.Update(intJournalId);
                    }
                    scope.Complete();
                }
            }
            else
            {
                throw new Exception("Debit Credit is not Equal");
            }           
        }

        public object LoadAccounts()
        {
            iJournalDB = objFJournalDB.JournalDB();
            // The result is filtered by CompanyID, so that property must be set before this is
            // called.
            return iJournalDB.LoadDBAccounts(CompanyID);
        }

        public object LoadJournal(int JournalId)
        {
            iJournalDB = objFJournalDB.JournalDB();
            return iJournalDB.LoadDBJournal(JournalId);
        }

        public void SetJournalUI(int JournalId)
        {
            iJournalDB = objFJournalDB.JournalDB();
            DataSet dsEditJournalList;
            dsEditJournalList = (DataSet)iJournalDB.EditDBJournal(JournalId);
            // Only the first row of the first table is read; with no rows an exception is raised
            // and the properties keep their previous values.
            if (dsEditJournalList.Tables[0].Rows.Count != 0)
            {
                ReceiptNumber = dsEditJournalList.Tables[0].Rows[0]["ReceiptNumber"].ToString();
                // The date is turned into a string and parsed back using the current culture
                // settings.
                JournalDate = Convert.ToDateTime(dsEditJournalList.Tables[0].Rows[0]["JournalDate"].ToString());
                Description = dsEditJournalList.Tables[0].Rows[0]["Description"].ToString();
            }
            else
            {
                throw new Exception("Error inloading records");
            }            
        }
        public void JournalValidation()
        {
            DataSet dsFinancialYear;
            string Financialyear;
            if (ReceiptNumber == "")
            {
                throw new Exception("Enter the Receipt Number");
            }
            if (CompanyID == 0)
            {
                throw new Exception("Enter the Company Indentity");
            }
            if (JournalDate.ToString() == "")
            {
                throw new Exception("Enter the Journal Date");
            }
            iJournalDB = objFJournalDB.JournalDB();
            
            // The financial year is looked up by JournalDate, in the form ClosingAccounts passes.
            Financialyear = Convert.ToString(JournalDate);
            dsFinancialYear = (DataSet)iJournalDB.LoadFinancialYear(Financialyear,CompanyID);
            // When no financial-year row comes back, the active and date-range checks are skipped
            // and validation carries on.
            if (dsFinancialYear.Tables[0].Rows.Count!=0)
            {
                // Only the first row returned is checked, and only the exact string Y counts as
                // active.
                if (dsFinancialYear.Tables[0].Rows[0]["is_active"].ToString() == "Y")
                 {                
                     // Both bounds are inclusive and compare full date-times: if end_date converts
                     // to midnight, a JournalDate of 10:00 on that same day is later than it and
                     // is rejected.
                     if ((Convert.ToDateTime(dsFinancialYear.Tables[0].Rows[0]["start_date"].ToString()) <= JournalDate) && (Convert.ToDateTime(dsFinancialYear.Tables[0].Rows[0]["end_date"].ToString()) >= JournalDate))
                     {
                     }
                     else
                     {
                        throw new Exception("Date Should be between Financial Year");                
                     }
                 }
                else
                {
                    throw new Exception("Financial year is not active");
                }
            }
            
            if (Description.ToString() == "")
            {
                throw new Exception("Enter the Description");
            }
            if ( AccPeriod.ToString() == "")
            {
                throw new Exception("Enter the Account Period");
            }            
        }
    }
}
