/*
 * Stores and reads product records through stored procedures on the connection string named
 * "MyConnection": Add inserts a description and unit cost through Enterprise Library, while
 * getData returns a live reader.
 */
using System.Data.SqlClient;
using Intproduct;

namespace ProductDal
{
    public class MSTDAL : IDal
    {

    /// <summary>
    /// Read once when the instance is created; only getData uses it, while Add looks up the same
    /// entry by name.
    /// </summary>
    string MyConnection = System.Configuration.ConfigurationManager.ConnectionStrings["MyConnection"].ConnectionString;

        public void Add(IProduct objProduct)
        {
            //Create instance of database
            Microsoft.Practices.EnterpriseLibrary.Data.Database DB
                 = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("MyConnection");

            
            // Values are matched to the procedure's parameters by position, so their order must
            // match its parameter order.
            DB.ExecuteNonQuery("Usp_Insertmst", objProduct.ProductDescription, objProduct.UnitCost);
        }

        public System.Data.SqlClient.SqlDataReader getData()
        {
            SqlConnection cn = new SqlConnection(MyConnection);
            cn.Open();
            SqlCommand sc = new SqlCommand("Usp_mstgetData", cn);
            // The connection stays open for the returned reader; closing the reader closes it.
            return sc.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }
    }
}
