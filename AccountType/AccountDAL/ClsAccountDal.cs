/*
 * Sends account records to stored procedures through Enterprise Library database objects built
 * from the "MyConnection" configuration entry. Submit chooses insert or update by Id, getData
 * hands back an open reader for display, Load fills the passed object from one row, and Delete
 * removes a record by Id.
 */
using System;
using Microsoft.Practices;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Interfaces;

namespace AccountDAL
{ 
    public class ClsAccountDal:IDAL
    {
        private string MyConnection = @"Data Source=.\SQLEXPRESS;AttachDbFilename=G:\AccountType\AccountType\App_Data\AccountType.mdf;Integrated Security=True;User Instance=True";
        /// <summary>
        /// Insertion And Updation
        /// </summary>
        /// <param name="objAccount"></param>
        public void Submit(IAccount objAccount)
        {
            Database db;
            // An Id of 0 marks a new record, so only the account type goes to the insert
            // procedure; any other Id goes to the update procedure with both values.
            if (objAccount.Id == 0)
            {
                 db = DatabaseFactory.CreateDatabase("MyConnection");
                db.ExecuteNonQuery("Usp_InsertAccount", objAccount.AccountType);
            }
            else
            {
                 db = DatabaseFactory.CreateDatabase("MyConnection");
                db.ExecuteNonQuery("Usp_update", objAccount.Id, objAccount.AccountType);
            }
        }
        /// <summary>
        /// get data for data grid
        /// </summary>
        public SqlDataReader getData()
        {
            Database db =  DatabaseFactory.CreateDatabase("MyConnection");
            // The reader is returned still open, so the caller must close it.
            return (SqlDataReader)db.ExecuteReader("Usp_getData"); 
        }

        public void Load(IAccount objAccount)
        {
            Database db =  DatabaseFactory.CreateDatabase("MyConnection");
            SqlDataReader dr = (SqlDataReader)db.ExecuteReader("Usp_getDataById", objAccount.Id);

            try
            {
                // Only the first row is read; with no row, the object keeps its current values.
                if (dr.Read())
                { 
                    objAccount.Id = Convert.ToInt32(dr[0]); 
                    objAccount.AccountType = dr[1].ToString();
                }
            }
            finally
            {
                // Closing in finally releases the reader even when a conversion throws.
                dr.Close();
            }
        }

        /// <summary>
        /// Delete Method
        /// </summary>
        /// <param name="objAccount"></param>
        public void Delete(IAccount objAccount)
        {
            Database db =  DatabaseFactory.CreateDatabase("MyConnection");
            db.ExecuteNonQuery("Usp_Delete", objAccount.Id);
        }

    }
}
