/*
 * Reads journal lines per account through the journal database factory and totals them, either as
 * raw debit and credit sums or as netted balances. getDebitTransaction and getCreditTransaction
 * loop over the company's control accounts and add up getDebitTransactionIndividual or
 * getCreditTransactionIndividual, which sum the raw line amounts for one account by side code.
 * getDebitCreditBalanceIndividual nets one account into a [debit balance, credit balance] pair,
 * and getDebitCreditTotalBalance adds those pairs across all control accounts. Each method fetches
 * a new database object from the factory before loading, so no query result is kept between calls.
 */
using System;
using System.Collections.Generic;
using FactoryJournalDB;
using System.Data;
using InterFaceFinance;
using System.Collections;


namespace Journals
{
    public class clsTrialBalance : ITrialBalance
    {
        FJournalDB objFJournalDB = new FJournalDB();
        /// <summary>
        /// Reassigned from the factory at the start of every method; it holds no data between
        /// calls.
        /// </summary>
        IJournalDB iJournalDB;

        public double getDebitTransaction(int CompanyId)
        {
            DataSet dsCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            double debittotal = 0;
            // Lists the company's control accounts; each row's id drives one per-account lookup.
            dsCOA = (DataSet)iJournalDB.LoadControlofAccounts(CompanyId);
            // Table name must be "ChartofAccounts" or the indexer returns null and the loop
            // throws.
            foreach (DataRow row in dsCOA.Tables["ChartofAccounts"].Rows)
            {
                // This is a raw sum of debit lines, not netted, so an account with debit 500 and
                // credit 200 adds 500 here.
                debittotal += getDebitTransactionIndividual(Convert.ToInt32(row["id"]), CompanyId);
            }            
            return debittotal;
        }
        public double getCreditTransaction(int CompanyId)
        {
            DataSet dsCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            double credittotal = 0;
            dsCOA = (DataSet)iJournalDB.LoadControlofAccounts(CompanyId);
            foreach (DataRow row in dsCOA.Tables["ChartofAccounts"].Rows)
            {
                // Counterpart of the debit loop: an account with debit 500 and credit 200 adds
                // 200.
                credittotal += getCreditTransactionIndividual(Convert.ToInt32(row["id"]), CompanyId);
            }
            return credittotal;
        }

        public double getDebitTransactionIndividual(int ChartofAccountID, int CompanyId)
        {
            DataSet dsLCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            // Loads the lines posted to the one account, which are read here through their
            // DebitCredit and Amount columns.
            dsLCOA = (DataSet)iJournalDB.LoadSingleControlofAccounts(ChartofAccountID, CompanyId);
            double total = 0;
            List<double> lstDebitCreditAmount = new List<double>();
            foreach (DataRow row in dsLCOA.Tables["ChartofAccounts"].Rows)
            {
                // DebitCredit 1 is debit, as on the journal entry side.
                if (Convert.ToInt16(row["DebitCredit"]) == 1)
                {
                    // Amounts are added as stored, so a negative amount reduces the debit total.
                    total = total + Convert.ToDouble(row["Amount"]);
                }                                              
            }
            return total;
        }

        public double getCreditTransactionIndividual(int ChartofAccountID, int CompanyId)
        {
            DataSet dsLCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            dsLCOA = (DataSet)iJournalDB.LoadSingleControlofAccounts(ChartofAccountID, CompanyId);
            double total = 0;
            List<double> lstDebitCreditAmount = new List<double>();
            foreach (DataRow row in dsLCOA.Tables["ChartofAccounts"].Rows)
            {
                // Code 0 is totalled as credit here.
                if (Convert.ToInt16(row["DebitCredit"]) == 0)
                {
                    // Rows with any code other than 0 or 1 appear in neither this total nor the
                    // debit one.
                    total = total + Convert.ToDouble(row["Amount"]);
                }                
            }
            return total;
        }
        /// <summary>
        /// Returns [sum of debit balances, sum of credit balances] over all control accounts; each
        /// account is loaded twice, once per loop.
        /// </summary>
        public ArrayList getDebitCreditTotalBalance(int CompanyId)
        {
            DataSet dsLCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            double total = 0;
            double total1 = 0;
            ArrayList alist = new ArrayList();            
            dsLCOA = (DataSet)iJournalDB.LoadControlofAccounts(CompanyId);
            foreach (DataRow row in dsLCOA.Tables["ChartofAccounts"].Rows)
            {
                ArrayList alist1 = new ArrayList();
                alist1 = getDebitCreditBalanceIndividual(Convert.ToInt32(row["id"]), CompanyId);
                // Adds item 0, the netted debit balance, so accounts in credit contribute nothing
                // to this total.
                total = total + Convert.ToDouble(alist1[0]);                
            }
            
            foreach (DataRow row in dsLCOA.Tables["ChartofAccounts"].Rows)
            {
                ArrayList alist1 = new ArrayList();
                alist1 = getDebitCreditBalanceIndividual(Convert.ToInt32(row["id"]), CompanyId);
                // Item 1 is the netted credit balance, so debit-heavy accounts contribute 0.
                total1 = total1 + Convert.ToDouble(alist1[1]);
            }
            // The result order is fixed, with the debit total at index 0 and the credit total at
            // index 1.
            alist.Add(total);
            alist.Add(total1);
            return alist;
        }
        /*TRIAL BALANCE-IINDIVIDUAL LEDGER BASED ACCOUNTS*/
        public ArrayList getDebitCreditBalanceIndividual(int ChartofAccountID, int CompanyId)
        {
            DataSet dsLCOA = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            // Uses the same single-account load as the raw totals, but nets the two sides instead
            // of reporting them separately.
            dsLCOA = (DataSet)iJournalDB.LoadSingleControlofAccounts(ChartofAccountID, CompanyId);
            double debittotal = 0;
            double credittotal = 0;
            double totalbalance=0;
            ArrayList alstbalances = new ArrayList();
            List<double> lstDebitCreditAmount = new List<double>();
            foreach (DataRow row in dsLCOA.Tables["ChartofAccounts"].Rows)
            {
                if (Convert.ToInt16(row["DebitCredit"]) == 1)
                {
                    debittotal = debittotal + Convert.ToDouble(row["Amount"]);
                }
                if (Convert.ToInt16(row["DebitCredit"]) == 0)
                {
                    credittotal = credittotal + Convert.ToDouble(row["Amount"]);
                }
            }

            // The three checks are exclusive, so exactly two items are always added and callers
            // can index [0] and [1].
            if (debittotal > credittotal)
            {
                totalbalance = 0;
                // Example: debits of 500 and credits of 200 give [300, 0].
                totalbalance = debittotal - credittotal;
                alstbalances.Add(totalbalance);
                alstbalances.Add(0);
            }
            if (debittotal < credittotal)
            {
                totalbalance = 0;
                // Example: debits of 200 and credits of 500 give [0, 300], with the balance placed
                // on the credit side.
                totalbalance = credittotal - debittotal;
                alstbalances.Add(0);
                alstbalances.Add(totalbalance);
            }
            if (debittotal == credittotal)
            {
                // Both the empty-account case and the equal non-zero case end in [0, 0]; the
                // subtraction below always yields 0.
                if (debittotal == 0)
                {
                    totalbalance = 0;
                    alstbalances.Add(0);
                    alstbalances.Add(0);
                }
                else
                {
                    totalbalance = 0;
                    totalbalance = debittotal - credittotal;
                    alstbalances.Add(0);
                    alstbalances.Add(0);
                }                
            }
            return alstbalances;
        }

    }
}
