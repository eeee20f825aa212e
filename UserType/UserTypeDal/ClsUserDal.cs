/*
 * Stores, reloads and deletes user records through named stored procedures, each call getting a
 * Database from the Enterprise Library factory under the configuration name "MyConnection". Submit
 * picks insert or update by the user's Id, Load fills the passed user in place from the first row,
 * and getData returns an open reader that the caller must close.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Interfaces;
using System.Data.SqlClient;
namespace UserTypeDal
{
    public class ClsUserDal : IDAL
    {
        private string MyConnection = @"Data Source=.\SQLEXPRESS;AttachDbFilename='C:\Documents and Settings\Administrator\My Documents\UserTypeData.mdf';Integrated Security=True;Connect Timeout=30;User Instance=True";
        #region IDAL Members

        public void Sumbit(Interfaces.IUser objUser)
        {
            // Id 0 marks a new user, so only the name goes to the insert procedure, and objUser.Id
            // is not changed afterwards.
            if (objUser.Id == 0)
            {
                Database database = DatabaseFactory.CreateDatabase("MyConnection");
                database.ExecuteNonQuery("Usp_Insert", objUser.UserName);
            }
            else
            {
                Database database = DatabaseFactory.CreateDatabase("MyConnection");
                database.ExecuteNonQuery("Usp_Update", objUser.Id, objUser.UserName);
            }
        }

        public void Load(Interfaces.IUser objUser)
        {
            Database database = DatabaseFactory.CreateDatabase("MyConnection");
            SqlDataReader rd;
            rd = (SqlDataReader)database.ExecuteReader("Usp_getDataById", objUser.Id);
            try
            {
                if (rd.Read())
                {
                    // Column 0 is read as the Id and column 1 as the name; if no row comes back,
                    // objUser keeps its values.
                    objUser.Id = Convert.ToInt32(rd[0]);
                    objUser.UserName = rd[1].ToString();
                }
            }
            finally
            {
                // Closing in finally frees the reader even when reading or conversion throws.
                rd.Close();
            }
        }

        public void Delete(Interfaces.IUser objUser)
        {
            Database database = DatabaseFactory.CreateDatabase("MyConnection");
            database.ExecuteNonQuery("Usp_Delete", objUser.Id);
        }

        public SqlDataReader getData()
        {
            Database database = DatabaseFactory.CreateDatabase("MyConnection");
            return (SqlDataReader)database.ExecuteReader("Usp_getData");
        }
        #endregion
    }
}
