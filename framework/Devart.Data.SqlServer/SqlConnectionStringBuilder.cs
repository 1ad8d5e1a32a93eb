using System;
using System.Data.Common;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// Reads and writes SQL Server connection strings. Keywords are those of
	/// System.Data.SqlClient (with their synonyms), so a string built here hands on unchanged. A
	/// Data Source of the form "standin:&lt;path of a data file&gt;" names the SQL Server
	/// stand-in instead of a server.
	/// </summary>
	public class SqlConnectionStringBuilder : DbConnectionStringBuilder
	{
		private static readonly string[] DataSourceKeys = { "Data Source", "Server", "Address", "Addr", "Network Address" };
		private static readonly string[] InitialCatalogKeys = { "Initial Catalog", "Database" };
		private static readonly string[] UserIDKeys = { "User ID", "UID", "User" };
		private static readonly string[] PasswordKeys = { "Password", "PWD" };
		private static readonly string[] IntegratedSecurityKeys = { "Integrated Security", "Trusted_Connection" };
		private static readonly string[] ApplicationNameKeys = { "Application Name", "App" };

		public SqlConnectionStringBuilder()
		{
		}

		/// <exception cref="ArgumentException">The connection string is malformed.</exception>
		public SqlConnectionStringBuilder(string connectionString)
		{
			ConnectionString = connectionString ?? string.Empty;
		}

		/// <summary>
		/// The server (or "standin:&lt;data file&gt;") to connect to.
		/// </summary>
		public string DataSource
		{
			get { return GetString(DataSourceKeys); }
			set { SetValue(DataSourceKeys, value); }
		}

		/// <summary>
		/// The database the connection starts in.
		/// </summary>
		public string InitialCatalog
		{
			get { return GetString(InitialCatalogKeys); }
			set { SetValue(InitialCatalogKeys, value); }
		}

		public string UserID
		{
			get { return GetString(UserIDKeys); }
			set { SetValue(UserIDKeys, value); }
		}

		public string Password
		{
			get { return GetString(PasswordKeys); }
			set { SetValue(PasswordKeys, value); }
		}

		/// <summary>
		/// True for Windows authentication ("true", "yes" or "sspi").
		/// </summary>
		public bool IntegratedSecurity
		{
			get
			{
				string value = GetString(IntegratedSecurityKeys).Trim();
				return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase)
					|| string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase)
					|| string.Equals(value, "sspi", StringComparison.OrdinalIgnoreCase);
			}
			set { SetValue(IntegratedSecurityKeys, value ? "True" : "False"); }
		}

		public string ApplicationName
		{
			get { return GetString(ApplicationNameKeys); }
			set { SetValue(ApplicationNameKeys, value); }
		}

		private string GetString(string[] keys)
		{
			foreach (string key in keys)
			{
				if (TryGetValue(key, out object value) && value != null)
				{
					return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			return string.Empty;
		}

		private void SetValue(string[] keys, string value)
		{
			foreach (string key in keys)
			{
				Remove(key);
			}
			if (value != null)
			{
				this[keys[0]] = value;
			}
		}
	}
}
