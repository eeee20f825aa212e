/*
 * Stores and retrieves accounting records (id, from date, to date, active flag) through stored
 * procedures, using Enterprise Library's Database object. Save inserts or updates depending on the
 * Id, Load fills the passed object from the first returned row, Delete removes by id, and getData
 * returns an open reader over the rows. Each call builds its database from the configuration entry
 * named "MyConn".
 */
using System;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Interfaces;

namespace AccountingDal
{
    public class AccountDAL:IDAL
    {

        private string MyConn = @"Data Source=.\SQLEXPRESS;AttachDbFilename='C:\Documents and Settings\Administrator\My Documents\Visual Studio 2008\Projects\AccoutingApplication\AccoutingApplication\App_Data\AccountingPackage.mdf';Integrated Security=True;User Instance=True";
        

        /// <summary>
        /// save objAccounting  data to database
        /// </summary>
        /// <param name="objAccounting"></param>
        public void Save(IAccounting objAccounting)
        {

            // establish conncection using entrprise libaray

            
            if (objAccounting.Id == 0)
            {
                // An Id of 0 marks a record not yet stored, so it is inserted without an id. For
                // example, Id 0 calls Usp_Insert, while Id 5 calls Usp_Update with 5 as the first
                // value.
                Database dbase = DatabaseFactory.CreateDatabase("MyConn");

                // Values are matched to the procedure's parameters by position, so their order
                // must follow the procedure's parameter order.
                dbase.ExecuteNonQuery("Usp_Insert",

                objAccounting.Fromdate, objAccounting.ToDate, objAccounting.Active);
            }
            else
            {
                Database dbase = DatabaseFactory.CreateDatabase("MyConn");
                dbase.ExecuteNonQuery("Usp_Update",
                objAccounting.Id, objAccounting.Fromdate, objAccounting.ToDate, objAccounting.Active);
            }

           
        }

        /// <summary>
        /// load accounting information for id using stored procedure
        /// </summary>
        /// <param name="objAccounting"></param>
        public void Load(IAccounting objAccounting)
        {
            Database dbase = DatabaseFactory.CreateDatabase("MyConn");

            SqlDataReader sqlData = (SqlDataReader)dbase.ExecuteReader("Usp_getDataById",

                 objAccounting.Id);

            try
            {
                // Only the first row is read. If no row matches, the object keeps its current
                // values.
                if (sqlData.Read())
                {

                    // Columns are read by ordinal, so the procedure must return id, from date, to
                    // date and active in that order.
                    objAccounting.Id = Convert.ToInt32(sqlData[0]);
                    objAccounting.Fromdate = Convert.ToDateTime(sqlData[1]);
                    objAccounting.ToDate = Convert.ToDateTime(sqlData[2]);
                    objAccounting.Active = Convert.ToBoolean(sqlData[3]);
                }
            }
            finally
            {
                // Closing in finally releases the reader even if a conversion throws.
                sqlData.Close();
            }
        }


        /// <summary>
        /// delete accounting information for id
        /// </summary>
        /// <param name="objAccounting"></param>
        public void Delete(IAccounting objAccounting)
        {

            Database dbase = DatabaseFactory.CreateDatabase("MyConn");
            dbase.ExecuteNonQuery("Usp_Delete", 
            objAccounting.Id);

          
        }

        /// <summary>
        /// load accounting informaton to grid 
        /// </summary>
        /// <returns></returns>
        public SqlDataReader getData()
        {

            Database dbase = DatabaseFactory.CreateDatabase("MyConn");
            // The reader is returned open, so the caller must close it to release the connection.
            return (SqlDataReader)dbase.ExecuteReader("Usp_getData");

          
        }


    }
}
