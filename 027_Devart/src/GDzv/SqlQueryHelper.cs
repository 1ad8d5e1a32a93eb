/*
 * Static helpers that build a connection string from an IDataConnectionSupport and run plain query
 * text on a SqlConnection. Each Execute method opens the connection when it is not open and leaves
 * it open. Each call creates and disposes one command, so closing the connection stays with the
 * caller.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System;
    using System.Data;
    using System.Linq;
    using Devart.Data.SqlServer;
    using Devart.SytaTor;
    using Devart.SytaTor.Utils;

    /// <summary>
    /// Utility class for working with SQL Server via Devart.Data.SqlServer.
    /// </summary>
    internal static class SqlQueryHelper
    {
        /// <summary>
        /// Formats the connection string so it does not contain DataLayer-specific strings.
        /// </summary>
        public static string GetConnectionString(IDataConnectionSupport connection)
        {
            var dataConnectionModel = connection.DataConnectionModel;
            // The model's string is parsed and ApplicationName is overwritten, so the server sees
            // this fixed name whatever the model held.
            var cs = new SqlConnectionStringBuilder(dataConnectionModel.ConnectionString);
            cs.ApplicationName = "Devart sytaTor SQL Server Profiler";
            // A password is set only if the model has a Password parameter. A null value falls
            // back to the authentication provider's credential named Password, then to an empty
            // string.
            if (dataConnectionModel.TryGetParameter("Password", out string password))
            {
                cs.Password = password ??
                              connection.AuthenticationProvider.GetCredentials(connection)
                                  .FirstOrDefault(c => c.Name == "Password")?.GetValue() ??
                              string.Empty;
            }
            return cs.ToString();
        }

        /// <summary>
        /// Executes a query that doesn't return data.
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, string query)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            int result = -1;
            using (var command = connection.CreateCommand())
            {
                command.CommandText = query;
                result = command.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        /// Executes a query that returns the first cell.
        /// </summary>
        public static int? ExecuteScalar(SqlConnection connection, string query)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            int? result = null;
            using (var command = connection.CreateCommand())
            {
                command.CommandText = query;
                // The as cast gives null for a null or DBNull result and for any value that is not
                // an int, such as a bigint count.
                result = command.ExecuteScalar() as int?;
            }
            return result;
        }

        /// <summary>
        /// Executes a query that returns a result set.
        /// </summary>
        public static bool ExecuteReader(SqlConnection connection, string query, ReaderReadDelegate action)
        {
            // Returns true once the reader was opened and action ran; the reader is disposed
            // afterwards. A null action just runs the query. Only an InvalidOperationException or
            // NullReferenceException whose Source is System.Data yields false, including one
            // raised inside action. All other exceptions propagate.
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        action?.Invoke(reader);
                        return true;
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                if (ex.Source == "System.Data")
                {
                    return false;
                }
                throw;
            }
            catch (NullReferenceException ex)
            {
                if (ex.Source == "System.Data")
                {
                    return false;
                }
                throw;
            }
        }
    }
}
