/*
 * Pairs a user contract of id and user name with a data-access contract whose Sumbit, Load and
 * Delete take a given user; both give rows as a SqlDataReader.
 */
using System.Data.SqlClient;

namespace Interfaces
{
    public interface IUser
    {
        int Id { get; set; }
        string UserName { get; set; }
        void Sumbit();
        void Load();
        void Delete();
        SqlDataReader getData();
    }

    public interface IDAL
    {
        void Sumbit(IUser objUser);
        void Load(IUser objUser);
        void Delete(IUser objUser);
        SqlDataReader getData();
    }
}
