/*
 * Reads a SQL Server's properties once and answers capability questions from them. Read runs Query
 * on an open connection and copies every column of the first row into a dictionary keyed by column
 * name, ignoring case. Every property is computed from that dictionary on each access, so the
 * answers do not change after Read. Missing or NULL values fall back to empty text or zero. A
 * default or unread instance therefore reports version 0, no Azure or Fabric flag, and only the
 * capabilities that need no version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Version, edition and capabilities of a SQL Server, read with one query (Query) of
	/// SERVERPROPERTY values and @@VERSION. The capabilities follow from the version number and the
	/// engine edition (5 Azure SQL Database, 6 Azure Synapse, 11 serverless pool or Fabric
	/// warehouse, 12 Fabric SQL database).
	/// </summary>
	public class SqlServerInformation : IServerInformation
	{
		/// <summary>
		/// The query the information is read with; columns are read by name.
		/// </summary>
		public const string Query = "SELECT\r\n  CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128)) AS ProductVersion,\r\n  CAST(SERVERPROPERTY('Edition') AS nvarchar(128)) AS Edition,\r\n  CAST(SERVERPROPERTY('EngineEdition') AS int) AS EngineEdition,\r\n  CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(512)) AS InstanceDefaultBackupPath,\r\n  SUSER_SNAME() AS CurrentLogin,\r\n  @@VERSION AS Version";

		/// <summary>
		/// Thresholds in the ParseVersionNumber encoding (major * 1000000), so any 9.x version is
		/// at or above Sql2005 and below Sql2008.
		/// </summary>
		private const int Sql2005 = 9000000;
		private const int Sql2008 = 10000000;
		private const int Sql2012 = 11000000;
		private const int Sql2014 = 12000000;
		private const int Sql2016 = 13000000;

		/// <summary>
		/// Keyed by the query's column names; DBNull is stored as null.
		/// </summary>
		private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Information of a server not read (yet): version 0 and no capability.
		/// </summary>
		public SqlServerInformation()
		{
		}

		/// <summary>
		/// Empty when no row was read or ProductVersion was NULL, which makes ServerVersionNumber
		/// 0.
		/// </summary>
		public string ServerVersion => GetString("ProductVersion") ?? string.Empty;

		public int ServerVersionNumber => ParseVersionNumber(ServerVersion);

		public string Edition => GetString("Edition") ?? string.Empty;

		/// <summary>
		/// 0 when the value is missing or NULL, so none of the Azure or Fabric flags below holds.
		/// </summary>
		public int EngineEdition => values.TryGetValue("EngineEdition", out object value) && value != null ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;

		private bool IsSqlAzure => EngineEdition == 5 || EngineEdition == 6 || EngineEdition == 11 || EngineEdition == 12;

		/// <summary>
		/// Engine edition 11 alone does not tell a Fabric warehouse from a serverless pool; the
		/// edition text has to contain "Fabric".
		/// </summary>
		private bool IsFabricWarehouse => EngineEdition == 11 && Edition.IndexOf("Fabric", StringComparison.OrdinalIgnoreCase) >= 0;

		private bool IsSqlDatabaseInMicrosoftFabric => EngineEdition == 12;

		/// <summary>
		/// Every engine edition 11 that is not a Fabric warehouse counts as Synapse.
		/// </summary>
		private bool IsAzureSynapse => EngineEdition == 6 || (EngineEdition == 11 && !IsFabricWarehouse);

		/// <summary>
		/// Reads the information on an open connection.
		/// </summary>
		public static SqlServerInformation Read(IDbConnection connection)
		{
			var information = new SqlServerInformation();
			using (IDbCommand command = connection.CreateCommand())
			{
				command.CommandText = Query;
				using (IDataReader reader = command.ExecuteReader())
				{
					// Only the first row is read; if there is none, values stays empty and the
					// defaults apply.
					if (reader.Read())
					{
						for (int i = 0; i < reader.FieldCount; i++)
						{
							// A later column with the same name, case ignored, overwrites an
							// earlier one.
							information.values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
						}
					}
				}
			}
			return information;
		}

		/// <summary>
		/// "15.0.2000.5" gives 15 * 1000000 + 0 * 10000 + 2000 = 15002000; text that is no version
		/// gives 0.
		/// </summary>
		public static int ParseVersionNumber(string version)
		{
			if (string.IsNullOrEmpty(version))
			{
				return 0;
			}
			string[] parts = version.Split('.');
			int[] numbers = new int[3];
			// Only the first three parts count and missing parts stay 0, so "15.0" gives 15000000
			// and the fourth part of "15.0.2000.5" is ignored.
			for (int i = 0; i < numbers.Length && i < parts.Length; i++)
			{
				// NumberStyles.None rejects signs and spaces, so " 15.0" or "15.x" gives 0, as
				// does a part too big for int.
				if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out numbers[i]))
				{
					return 0;
				}
			}
			return numbers[0] * 1000000 + numbers[1] * 10000 + numbers[2];
		}

		/// <summary>
		/// The flags IsSqlAzure, IsAzureSynapse, IsAzureSynapseAnalytics, IsFabricWarehouse,
		/// IsSqlDatabaseInMicrosoftFabric, IsFabric and IsOnLinux (bool), ServerEngineNumber (the
		/// engine edition), Edition, CurrentLogin and DefaultBackupPath; null for any
		/// other name.
		/// </summary>
		public object GetProperty(string propertyId, params object[] args)
		{
			switch (propertyId)
			{
				case "IsSqlAzure":
					return IsSqlAzure;
				case "IsAzureSynapse":
				case "IsAzureSynapseAnalytics":
					return IsAzureSynapse;
				case "IsFabricWarehouse":
					return IsFabricWarehouse;
				case "IsSqlDatabaseInMicrosoftFabric":
					return IsSqlDatabaseInMicrosoftFabric;
				case "IsFabric":
					return IsFabricWarehouse || IsSqlDatabaseInMicrosoftFabric;
				case "IsOnLinux":
					// Looks for " on Linux" in the @@VERSION text; a missing @@VERSION gives
					// false.
					return (GetString("Version") ?? string.Empty).IndexOf(" on Linux", StringComparison.OrdinalIgnoreCase) >= 0;
				case "ServerEngineNumber":
					return EngineEdition;
				case "Edition":
					return Edition;
				case "CurrentLogin":
					return GetString("CurrentLogin");
				case "DefaultBackupPath":
					return GetString("InstanceDefaultBackupPath");
				case "IsSystemDatabase":
					// Without an argument the answer is false; the argument is turned into text
					// and compared without case, so "MASTER" counts.
					return args.Length > 0 && IsSystemDatabase(Convert.ToString(args[0], CultureInfo.InvariantCulture));
				default:
					return null;
			}
		}

		public bool IsPropertySupported(string propertyId)
		{
			// Read once, so every case below compares the same values.
			int version = ServerVersionNumber;
			bool azure = IsSqlAzure;
			switch (propertyId)
			{
				case "ExtendedProperty":
				case "Trigger":
				case "SourceText":
				case "ScriptSeparator":
				case "Table":
				case "View":
				case "Column":
				case "Index":
				case "Constraint":
				case "Procedure":
				case "ScalarFunction":
				case "TableValuedFunction":
				case "User":
				case "DatabaseRole":
				case "ApplicationRole":
				case "Schema":
				case "Rule":
				case "Default":
				case "UserDataType":
				case "FullTextCatalog":
					return true;
				case "SupportsSystemView":
				case "SupportsQueryMonitoring":
				case "SupportsRefreshSqlModuleProcedure":
				case "SupportsIndexManager":
				case "SupportsCompareClrTypesAsBinary":
				case "PlanGuide":
				case "XmlSchemaCollection":
				case "DdlTrigger":
				case "Synonym":
				case "Certificate":
				case "AsymmetricKey":
				case "SymmetricKey":
				case "PartitionScheme":
				case "PartitionFunction":
				case "AggregateFunction":
				case "ClrType":
					// With version 0 (nothing read) these return false, even on Azure.
					return version >= Sql2005;
				case "MessageType":
				case "Contract":
				case "Queue":
				case "Service":
				case "Route":
				case "RemoteServiceBinding":
					return version >= Sql2005 && !azure;
				case "UserTableType":
				case "FullTextStoplist":
					return version >= Sql2008;
				case "BrokerPriority":
					return version >= Sql2008 && !azure;
				case "Sequence":
					// Azure counts whatever its version number, so an Azure server reports
					// Sequence even below the Sql2012 threshold.
					return version >= Sql2012 || azure;
				case "SupportsServerPrivileges":
				case "Assembly":
				case "SupportsClrOption":
				case "EventNotification":
					return version >= Sql2005 && !azure;
				case "SupportsBackupDatabase":
				case "SupportsFileGroup":
				case "DatabaseFile":
					// Needs any read version at all, so an unread instance reports false.
					return version > 0 && !azure;
				case "SupportsBackupCompress":
					return version >= Sql2008 && !azure;
				case "SupportExtendedEvents":
					return version >= Sql2008;
				case "SupportsColumnstoreIndex":
				case "SearchPropertyList":
					return version >= Sql2012 || azure;
				case "SupportsMemoryOptimizedData":
				case "SupportsNativeCompilation":
					return version >= Sql2014 || azure;
				case "SupportsTemporalTables":
				case "SupportsEncryptedColumns":
				case "SecurityPolicy":
				case "ExternalTable":
					return version >= Sql2016 || azure;
				default:
					// Any name not listed, including a misspelled one, is unsupported.
					return false;
			}
		}

		/// <summary>
		/// master, model, msdb, tempdb, and distribution of a distributor.
		/// </summary>
		private static bool IsSystemDatabase(string name)
		{
			// Null is treated as empty text and so is no system database.
			switch ((name ?? string.Empty).ToLowerInvariant())
			{
				case "master":
				case "model":
				case "msdb":
				case "tempdb":
				case "distribution":
					return true;
				default:
					return false;
			}
		}

		private string GetString(string name)
		{
			// Values are turned into text with the invariant culture; missing and NULL values give
			// null.
			return values.TryGetValue(name, out object value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
		}
	}
}
