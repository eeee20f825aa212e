/*
 * Holds one journal line (its account, side and amount) and writes it to the database under a
 * given journal id after checking those three values. It also keeps a reference to the
 * clsTransactions collection it belongs to, so it can remove an entry from that collection by
 * index.
 */
using System;
using InterFaceFinance;
using FactoryJournalDB;

namespace Journals
{
    public class clsTransaction : ITransaction
    {
        #region private Members
        private int _intDebitCredit;
        private double _dblAmount;
        private int _intChartofAccount;
        private IJournalDB iJournalDB;
        /// <summary>
        /// The lines of the journal this line was added to (clsTransactions.AddTransaction sets it),
        /// so RemoveTransactionList removes from them.
        /// </summary>
        internal clsTransactions objTransactions = new clsTransactions();
        FJournalDB objFJournalDB = new FJournalDB();
        #endregion

        #region public properties
        public int ChartofAccount 
        {
            get
            {
                return _intChartofAccount;
            }
            set
            {
                _intChartofAccount = value;
            }
        }
        public int DebitCredit
        {
            get
            {
                return _intDebitCredit;
            }
            set
            {
                _intDebitCredit = value;
            }
        }
        public double TransactionAmount
        {
            get
            {
                return _dblAmount;
            }
            set
            {
                _dblAmount = value;
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Validation runs before the insert, so a line with a zero account or amount, or with a
        /// side other than 0 or 1, throws and is never written. When called from clsJournal.Update,
        /// that exception also leaves the surrounding scope uncompleted.
        /// </summary>
        public void Update(int intJournalId)
        {
            iJournalDB = objFJournalDB.JournalDB();
            TransactionValidation();
            iJournalDB.InsertJournalTransaction(intJournalId, _dblAmount, _intDebitCredit, _intChartofAccount);
        }

        /// <summary>
        /// ListID is a position in the owning collection, not a database id. Later entries shift
        /// down by one, and an index outside 0 to Count-1 makes CollectionBase throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveTransactionList(int ListID)
        {
            objTransactions.RemoveAt(ListID);
        }
        #endregion

        public void TransactionValidation()
        {
            
            {
                // An account or amount of 0 was never entered; the side is 1 (debit) or 0 (credit).
                if (ChartofAccount == 0)
                {
                    throw new Exception("Enter the ChartofAccount");
                }
                if (DebitCredit != 0 && DebitCredit != 1)
                {
                    throw new Exception("Enter the Debit/Credit");                
                }                
                // Only exactly zero is rejected; negative amounts pass.
                if (TransactionAmount == 0)
                {
                    throw new Exception("Enter the Transaction Amount");
                }
            }

        }
 
    }
}
