/*
 * Stores and fetches property records, each an id, a name and a value, through stored procedures
 * called with Enterprise Library's Database object. Every method resolves the database from the
 * configuration entry named "MyConnection" on each call, so the methods share no connection state.
 */
using System;
using System.Data.SqlClient;
using Interfaces;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace PropertyDal
{
    public class ClsPropertyDal :IDAL 
    {
        private string  MyConnection = @"Data Source=.\SQLEXPRESS;AttachDbFilename='C:\Documents and Settings\Administrator\My Documents\Visual Studio 2008\Projects\Property\Property\App_Data\Property.mdf';Integrated Security=True;User Instance=True";
        public void Add(IProperty objProperty)
        {
           
            Database objDatabase ;
            // An Id of 0 marks a record not yet stored, so it is inserted; any other Id updates
            // the row with that Id.
            if (objProperty.Id == 0)
            {
               objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
               objDatabase.ExecuteNonQuery("Usp_InsertProperty", objProperty.PropertyName, objProperty.PropertyValue);

            }
            else
            {

               objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
               objDatabase.ExecuteNonQuery("Usp_Update", objProperty.Id, objProperty.PropertyName, objProperty.PropertyValue);

            }

                
            

        }

        public SqlDataReader  getData()
        {

            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");

            // The reader is returned still open, so the caller must close it to release the
            // connection.
            return (SqlDataReader)objDatabase.ExecuteReader("Usp_getData");


        }

        public void Load(IProperty objProperty)
        {
            SqlDataReader objSqlDataReader;



            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");

            objSqlDataReader = (SqlDataReader)objDatabase.ExecuteReader("Usp_getDataById", objProperty.Id);


            try
            {
                // Only the first row is copied; if no row matches, the object keeps its earlier
                // values.
                if (objSqlDataReader.Read())
                {
                    // Columns are read by position: id, then name, then value.
                    objProperty.Id = Convert.ToInt32(objSqlDataReader[0]);
                    objProperty.PropertyName = objSqlDataReader[1].ToString();
                    objProperty.PropertyValue = objSqlDataReader[2].ToString();
                }
            }
            finally
            {
                // Closing in finally releases the reader even if a conversion throws.
                objSqlDataReader.Close();
            }
             
        }

        public void Delete(IProperty objProperty)
        {

            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
            objDatabase.ExecuteNonQuery("Usp_Delete", objProperty.Id);
        }



    }
}
