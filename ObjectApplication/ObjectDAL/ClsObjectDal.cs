/*
 * Stores, removes and reads objects with an Id and ObjectName through stored procedures run by
 * Enterprise Library's Database. Add chooses insert or update from the Id, Load copies the first
 * matching row back into the object it was given, and getData returns an open reader.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
namespace ObjectDAL
{
    public class ClsObjectDal : Interfaces.IDAL
    {
        string MyConnection = @"Data Source=.\SQLEXPRESS;AttachDbFilename='C:\Documents and Settings\Administrator\My Documents\ObjectType.mdf';Integrated Security=True;Connect Timeout=30;User Instance=True";


        #region IDAL Members

        public void Add(Interfaces.IObjects objObjects)
        {
            // An Id of 0 marks an object not yet stored, so only its name is inserted; any other
            // Id updates that row.
            if (objObjects.Id == 0)
            {
                Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
                objDatabase.ExecuteNonQuery("Usp_Insert", objObjects.ObjectName);

            }
            else
            {
                Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
                objDatabase.ExecuteNonQuery("Usp_Update",objObjects.Id, objObjects.ObjectName);
            }
        }

        public void Delete(Interfaces.IObjects objObjects)
        {
            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
            objDatabase.ExecuteNonQuery("Usp_Delete",objObjects.Id);
        }

        public void Load(Interfaces.IObjects objObjects)
        {
            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
            // The cast to SqlDataReader needs the configured database to be SQL Server.
            SqlDataReader dr = (SqlDataReader)objDatabase.ExecuteReader("Usp_getDataById", objObjects.Id);
            try
            {
                // Only the first row is used; with no row, the object keeps its values.
                if (dr.Read())
                {
                    // Columns are read by position: id first, then name.
                    objObjects.Id = Convert.ToInt32(dr[0]);
                    objObjects.ObjectName = dr[1].ToString();
                }
            }
            finally
            {
                // Closing in finally frees the reader even if a conversion throws.
                dr.Close();
            }
        }

        #endregion

        public SqlDataReader getData()
        {
            Database objDatabase = DatabaseFactory.CreateDatabase("MyConnection");
            // The reader is returned open, so the caller must close it.
            return (SqlDataReader)objDatabase.ExecuteReader("Usp_getData");
        }
    }
}
