/*
 * Keeps a journal's lines as a CollectionBase list and checks whether its debits and credits
 * balance.
 */
using System.Collections.Generic;
using System.Collections;

namespace Journals
{
    public class clsTransactions : CollectionBase
    {        
        /// <summary>
        /// Because this is internal, lines are added only from within the assembly, as
        /// clsJournal.addTransaction does after its account check; no values are validated at this
        /// point.
        /// </summary>
        internal void AddTransaction(int intChartofAccountid, int intDebitCredit, double dblAmount)
        {
            clsTransaction objTransaction = new clsTransaction();
            objTransaction.ChartofAccount = intChartofAccountid;
            objTransaction.DebitCredit = intDebitCredit;
            objTransaction.TransactionAmount = dblAmount;
            objTransaction.objTransactions = this;
            List.Add(objTransaction);
        }
        public bool DeBitCreDit_Chk()
        {
            double dblDebit = 0;
            double dblCredit = 0;
            // Side 1 adds to the debit total and 0 to the credit total; any other value counts on
            // neither side. An empty collection leaves both totals at 0 and returns true. Example:
            // a debit of 500 against credits of 300 and 200 balances.
            if (Count > 0)
            { 
                foreach (clsTransaction Tran in this)
                {
                    if (Tran.DebitCredit == 1)
                    {
                        dblDebit = dblDebit + Tran.TransactionAmount;
                    }
                    if (Tran.DebitCredit == 0)
                    {
                        dblCredit = dblCredit + Tran.TransactionAmount;
                    }
                }
            }

            // Compared as decimals (15 significant digits), so 0.1 + 0.2 against 0.3 balances.
            if (System.Convert.ToDecimal(dblDebit) == System.Convert.ToDecimal(dblCredit))
            {
                return true;
            }
            else
                return false;
        }
    }
}
