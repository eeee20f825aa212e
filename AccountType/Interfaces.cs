/*
 * Pairs an account contract holding an id and account type with a data-access contract that
 * submits, loads or deletes a given account; both give rows through getData as a SqlDataReader.
 */
using System.Data.SqlClient;

namespace Interfaces
{
    public interface IAccount
    {
        int Id { get; set; }
        string AccountType { get; set; }
        void Submit();
        SqlDataReader getData();
        void Load();
        void Delete();
    }

    public interface IDAL
    {
        void Submit(IAccount objAccount);
        SqlDataReader getData();
        void Load(IAccount objAccount);
        void Delete(IAccount objAccount);
    }
}
