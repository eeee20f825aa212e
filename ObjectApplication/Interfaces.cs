/*
 * Pairs an object contract of id and name with a data-access contract that adds, deletes or loads
 * a given object; both give rows as a SqlDataReader.
 */
using System.Data.SqlClient;

namespace Interfaces
{
    public interface IObjects
    {
        int Id { get; set; }
        string ObjectName { get; set; }
        void Add();
        void Delete();
        void Load();
        SqlDataReader getData();
    }

    public interface IDAL
    {
        void Add(IObjects objObjects);
        void Delete(IObjects objObjects);
        void Load(IObjects objObjects);
        SqlDataReader getData();
    }
}
