// Stand-in for SQL Server (storage side): one database, created in SQLite from a T-SQL script, whose
// tables live in SQLite and whose stored procedures are kept as their parameter names and body.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class Procedure
    {
        public List<string> Parameters = new List<string>();
        public string Body;
    }

    public class ResultSet
    {
        public string[] Names;
        public Type[] Types;
        public List<object[]> Rows = new List<object[]>();
    }

    public class Engine
    {
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
        public readonly Dictionary<string, Procedure> Procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Runs the script batch by batch (split on GO); CREATE PROCEDURE batches are kept, the others run
        /// in SQLite, with SQL Server's IDENTITY key rewritten to SQLite's.
        /// </summary>
        public Engine(string script)
        {
            connection.Open();
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                Match m = Regex.Match(batch, @"^\s*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$",
                    RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    Procedure procedure = new Procedure();
                    foreach (Match p in Regex.Matches(m.Groups[2].Value, @"@\w+"))
                    {
                        procedure.Parameters.Add(p.Value);
                    }
                    procedure.Body = m.Groups[3].Value;
                    Procedures[m.Groups[1].Value] = procedure;
                }
                else if (batch.Trim().Length > 0)
                {
                    int affected;
                    Execute(Regex.Replace(batch, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY",
                        "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase), new Dictionary<string, object>(), out affected);
                }
            }
        }

        /// <summary>
        /// Runs the SQL with the named values and reads every result set whole; one session at a time.
        /// </summary>
        public List<ResultSet> Execute(string sql, IDictionary<string, object> values, out int affected)
        {
            List<ResultSet> results = new List<ResultSet>();
            lock (connection)
            {
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    foreach (KeyValuePair<string, object> value in values)
                    {
                        command.Parameters.Add(new SqliteParameter(value.Key, value.Value));
                    }
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount == 0)
                            {
                                continue;
                            }
                            ResultSet result = new ResultSet();
                            result.Names = new string[reader.FieldCount];
                            result.Types = new Type[reader.FieldCount];
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                result.Names[i] = reader.GetName(i);
                                result.Types[i] = reader.GetFieldType(i);
                            }
                            while (reader.Read())
                            {
                                object[] row = new object[reader.FieldCount];
                                reader.GetValues(row);
                                result.Rows.Add(row);
                            }
                            results.Add(result);
                        } while (reader.NextResult());
                        reader.Close();
                        affected = reader.RecordsAffected;
                    }
                }
            }
            return results;
        }
    }
}
