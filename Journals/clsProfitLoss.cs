/*
 * Works out a company's profit or loss. For every profit-and-loss account the database layer
 * lists, it asks clsTrialBalance for that account's debit and credit balances and adds them to two
 * running totals. It then returns credit minus debit. getDebitSide and getCreditSide each wrap one
 * side of the trial-balance result in a one-item list.
 */
using System;
using FactoryJournalDB;
using System.Data;
using InterFaceFinance;
using System.Collections;

namespace Journals
{
    public class clsProfitLoss :IProfitLoss
    {
        FJournalDB objFJournalDB = new FJournalDB();
        IJournalDB iJournalDB;
        clsTrialBalance objTrialBalance = new clsTrialBalance();

        public ArrayList getDebitSide( int ChartofAccID, int CompanyId)
        {
            ArrayList alstDebitSide = new ArrayList();
            iJournalDB = objFJournalDB.JournalDB();
            double dblDebitSide=0;
            ArrayList alstDC = new ArrayList();
            // The trial-balance result holds the debit balance at index 0 and the credit balance
            // at index 1; this method keeps index 0.
            alstDC = objTrialBalance.getDebitCreditBalanceIndividual(ChartofAccID, CompanyId);
            dblDebitSide = dblDebitSide + Convert.ToDouble(alstDC[0]);
            alstDebitSide.Add(dblDebitSide);
            return alstDebitSide;
        }
        public ArrayList getCreditSide( int ChartofAccID, int CompanyId)
        {
            ArrayList alstCreditSide = new ArrayList();
            iJournalDB = objFJournalDB.JournalDB();
            double dblCreditSide=0;
            ArrayList alstDC = new ArrayList();
            // This makes the same trial-balance call as getDebitSide but keeps index 1, so
            // getProfitLoss fetches each account's balances twice.
            alstDC = objTrialBalance.getDebitCreditBalanceIndividual(ChartofAccID, CompanyId);
            dblCreditSide = dblCreditSide + Convert.ToDouble(alstDC[1]);
            alstCreditSide.Add(dblCreditSide);
            return alstCreditSide;
        }

        /// <summary>
        /// Sums debit and credit balances over the profit-and-loss accounts and returns a one-item
        /// list with credit less debit: a profit is positive, a loss negative. Example: debit 800,
        /// credit 1000 gives [200]; debit 1000, credit 800 gives [-200].
        /// </summary>
        public ArrayList getProfitLoss(int CompanyId)
        {
            ArrayList alstDebitCredit = new ArrayList();
            DataSet dsLCOA_PL = new DataSet();
            iJournalDB = objFJournalDB.JournalDB();
            dsLCOA_PL= (DataSet)iJournalDB.LoadControlofAccounts_ProfitLoss(CompanyId);
            double DebitSide = 0;
            double CreditSide = 0;
            double balance=0;
            // Each row's id column is a chart-of-account id. With no rows both totals stay 0 and
            // the result is 0. Example: accounts with debit 300 and credit 100, and with debit 200
            // and credit 900, total debit 500 and credit 1000, giving 500.
            foreach (DataRow row in dsLCOA_PL.Tables["ChartofAccounts"].Rows)
            {
                ArrayList alstDebit = new ArrayList();
                ArrayList alstCredit = new ArrayList();

                alstDebit=getDebitSide(Convert.ToInt32(row["id"]),CompanyId);
                alstCredit=getCreditSide(Convert.ToInt32(row["id"]),CompanyId);
                DebitSide = DebitSide + Convert.ToDouble(alstDebit[0]);
                CreditSide = CreditSide + Convert.ToDouble(alstCredit[0]);                
            }

            // A net debit (a loss) comes back negative.
            if (DebitSide > CreditSide)
            {
                balance = 0;
                balance = CreditSide-DebitSide;                
            }
            if (DebitSide < CreditSide)
            {
                balance = 0;
                balance = CreditSide-DebitSide;                
            }
            // Equal sides give 0 whichever branch runs, so all three branches yield credit minus
            // debit.
            if (DebitSide == CreditSide)
            {
                if (DebitSide == 0)
                {
                    balance = 0;                                        
                }
                else
                {
                    balance =DebitSide - CreditSide;
                }
            }
            alstDebitCredit.Add(balance);
            return alstDebitCredit;
        }
    }
}
