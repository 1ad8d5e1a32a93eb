/*
 * Derives a connection's display name from a SQL Server connection string by parsing it with
 * SqlConnectionStringBuilder and returning its DataSource value.
 */
using Devart.Data.SqlServer;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Serialization;

namespace Devart.SytaTor.Documenter.SqlServer.Serialization
{
    public class SqlServerDocConnectionSerializer : DocConnectionSerializer
    {
        protected override string GetConnectionNameFromConnectionString(string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            return builder.DataSource;
        }
    }
}
