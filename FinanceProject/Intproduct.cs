/*
 * Pairs a product contract of description and unit cost with a data-access contract that adds a
 * given product; both give rows as a SqlDataReader.
 */
using System.Data.SqlClient;

namespace Intproduct
{
    public interface IProduct
    {
        string ProductDescription { get; set; }
        double UnitCost { get; set; }
        void Add();
        SqlDataReader getData();
    }

    public interface IDal
    {
        void Add(IProduct objProduct);
        SqlDataReader getData();
    }
}
