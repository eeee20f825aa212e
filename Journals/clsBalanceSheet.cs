/*
 * Computes a company's net balance over its balance-sheet accounts. getBalanceSheet loads the
 * account rows, and for each account getDebitSide and getCreditSide ask clsTrialBalance for that
 * account's netted balance, taking item 0 or item 1 of the pair it returns. The two sums are then
 * reduced to a single credit-less-debit figure. Each per-account call loads the account's lines
 * again, so every account is read twice.
 */
using System;
using InterFaceFinance;
using FactoryJournalDB;
using System.Data;
using System.Collections;

namespace Journals
{
    public class clsBalanceSheet: IBalanceSheet
    {
        FJournalDB objFJournalDB = new FJournalDB();
        IJournalDB iJournalDB;
        /// <summary>
        /// Source of the per-account balances; it returns a two-item list, with the net debit first
        /// and the net credit second.
        /// </summary>
        clsTrialBalance objTrialBalance = new clsTrialBalance();

        /// <summary>
        /// Wraps the debit balance of one account in a one-item list.
        /// </summary>
        public ArrayList getDebitSide(int ChartofAccID,int CompanyId)
        {
            ArrayList alstDebitSide = new ArrayList();
            iJournalDB = objFJournalDB.JournalDB();
            double dblDebitSide = 0;
            ArrayList alstDC = new ArrayList();
            alstDC = objTrialBalance.getDebitCreditBalanceIndividual(ChartofAccID, CompanyId);
            // Item 0 is non-zero only when the account's debits exceed its credits, so a
            // credit-heavy account gives 0 here.
            dblDebitSide = dblDebitSide + Convert.ToDouble(alstDC[0]);
            alstDebitSide.Add(dblDebitSide);
            return alstDebitSide;
        }
        /// <summary>
        /// Wraps the credit balance of one account in a one-item list.
        /// </summary>
        public ArrayList getCreditSide(int ChartofAccID, int CompanyId)
        {
            ArrayList alstCreditSide = new ArrayList();
            iJournalDB = objFJournalDB.JournalDB();
            double dblCreditSide = 0;
            ArrayList alstDC = new ArrayList();
            alstDC = objTrialBalance.getDebitCreditBalanceIndividual(ChartofAccID, CompanyId);
            dblCreditSide = dblCreditSide + Convert.ToDouble(alstDC[1]);
            alstCreditSide.Add(dblCreditSide);
            return alstCreditSide;
        }

        /// <summary>
        /// Same as the profit-and-loss total but over balance-sheet accounts: one-item list holding
        /// credit less debit. Example: debit 1500, credit 1200 gives [-300].
        /// </summary>
        public ArrayList getBalanceSheet(int CompanyId)
        {
            ArrayList alstDebitCredit = new ArrayList();
            DataSet dsLCOA_BS = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            // The returned set must contain a table named ChartofAccounts with an id column, or
            // the loop below fails.
            dsLCOA_BS = (DataSet)iJournalDB.LoadControlofAccounts_BalanceSheet(CompanyId);
            double DebitSide = 0;
            double CreditSide = 0;
            double balance = 0;
            foreach (DataRow row in dsLCOA_BS.Tables["ChartofAccounts"].Rows)
            {
                ArrayList alstDebit = new ArrayList();
                ArrayList alstCredit = new ArrayList();

                alstDebit = getDebitSide(Convert.ToInt32(row["id"]),CompanyId);
                alstCredit = getCreditSide(Convert.ToInt32(row["id"]),CompanyId);
                // Each account arrives already netted, so debit 500 and credit 200 on one account
                // adds 300 to DebitSide and nothing to CreditSide.
                DebitSide = DebitSide + Convert.ToDouble(alstDebit[0]);
                CreditSide = CreditSide + Convert.ToDouble(alstCredit[0]);
            }

            // A larger debit side comes back negative.
            if (DebitSide > CreditSide)
            {
                balance = 0;
                balance = CreditSide - DebitSide;
            }
            if (DebitSide < CreditSide)
            {
                balance = 0;
                // This is the same formula as the branch above; a larger credit side gives a
                // positive result, so 300 credit against 100 debit gives 200.
                balance = CreditSide - DebitSide;
            }
            // Equal sides always give 0.
            if (DebitSide == CreditSide)
            {
                if (DebitSide == 0)
                {
                    balance = 0;
                }
                else
                {
                    balance = DebitSide - CreditSide;
                }
            }
            alstDebitCredit.Add(balance);
            return alstDebitCredit;
        }
    }

}
