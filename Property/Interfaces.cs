/*
 * Pairs a property contract holding an id and a name and value with a data-access contract that
 * adds, loads or deletes a given property; both give rows as a SqlDataReader.
 */
using System.Data.SqlClient;

namespace Interfaces
{
    public interface IProperty
    {
        int Id { get; set; }
        string PropertyName { get; set; }
        string PropertyValue { get; set; }
        void Add();
        SqlDataReader getData();
        void Load();
        void Delete();
    }

    public interface IDAL
    {
        void Add(IProperty objProperty);
        SqlDataReader getData();
        void Load(IProperty objProperty);
        void Delete(IProperty objProperty);
    }
}
