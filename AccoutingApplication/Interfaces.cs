/*
 * Pairs an accounting contract holding an id, a from and to date and an active flag with a
 * data-access contract that saves, loads or deletes a given record; both give rows through getData
 * as a SqlDataReader.
 */
using System;
using System.Data.SqlClient;

namespace Interfaces
{
    public interface IAccounting
    {
        int Id { get; set; }
        DateTime Fromdate { get; set; }
        DateTime ToDate { get; set; }
        bool Active { get; set; }
        void Save();
        void Load();
        void Delete();
        SqlDataReader getData();
    }

    public interface IDAL
    {
        void Save(IAccounting objAccounting);
        void Load(IAccounting objAccounting);
        void Delete(IAccounting objAccounting);
        SqlDataReader getData();
    }
}
