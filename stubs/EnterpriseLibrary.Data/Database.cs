// Stand-in for the part of Microsoft.Practices.EnterpriseLibrary.Data that this project's data-access
// classes call, written from those callers: a Database made from a named connection string, running
// stored procedures over System.Data.SqlClient with the given values bound by position.
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// Takes the connection string of that name from the application's configuration.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new ConfigurationErrorsException("No connection string named '" + name + "' is in the configuration.");
            }
            return new Database(settings.ConnectionString);
        }
    }

    public class Database
    {
        private readonly string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, storedProcedureName, parameterValues).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the open SqlDataReader; closing it closes its connection.
        /// </summary>
        public IDataReader ExecuteReader(string storedProcedureName, params object[] parameterValues)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            connection.Open();
            try
            {
                return CreateCommand(connection, storedProcedureName, parameterValues).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        private static SqlCommand CreateCommand(SqlConnection connection, string storedProcedureName, object[] parameterValues)
        {
            SqlCommand command = new SqlCommand(storedProcedureName, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (object value in parameterValues)
            {
                SqlParameter parameter = new SqlParameter();
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
                // The collection names a parameter when it is added; no name makes the server bind it by position.
                parameter.ParameterName = "";
            }
            return command;
        }
    }
}
