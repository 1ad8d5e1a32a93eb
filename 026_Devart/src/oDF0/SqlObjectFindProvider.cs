/*
 * Finds SQL Server database objects by name, by DDL text or by data, and lists the databases
 * available to search. SearchOperation drives a search: it removes the types the connected server
 * does not support and builds one UNION ALL catalog query from the chosen types. It then runs that
 * query once per owner in parallel through LoadObjects, which filters the rows into DbObjectInfo
 * records and hands them to the metadata, DDL or data path for the current mode. BuildObjectsQuery
 * and BuildSysObjectsTypeCondition choose older system tables or newer catalog views by comparing
 * the server version number with 9000000 and 10000000. The connection must be open before type
 * pruning has any effect, because RemoveUnsupportedTypes skips a closed or missing connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell.Integration;

namespace oDF0
{
	/// <summary>
	/// SQL Server form of the shared find provider. Its overrides supply the dialect details
	/// (characters to escape, LIKE conditions, object type lists, catalog queries) and the
	/// per-owner search loop.
	/// </summary>
	internal class SqlObjectFindProvider : DbObjectFindProvider
	{
		public SqlObjectFindProvider(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Square brackets open and close character sets in T-SQL LIKE patterns, so this array is
		/// handed to the base class as the provider's extra characters to escape.
		/// </summary>
		protected override char[] ProviderSpecificEscapedSqlChars => EscapedSqlChars;

		/// <summary>
		/// Always false. GetSubCondition in this class adds its own ESCAPE clause to every data
		/// condition it returns.
		/// </summary>
		protected override bool UseEscapeInLike
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Upper-cased names of the four system databases. IsSystemDatabase upper-cases its input
		/// before the lookup, so "msdb" and "MsDb" both match.
		/// </summary>
		private static readonly HashSet<string> SystemDatabases = new HashSet<string>
		{
			"MASTER".ToUpper(),
			"MODEL".ToUpper(),
			"MSDB".ToUpper(),
			"TEMPDB".ToUpper()
		};

		/// <summary>
		/// The match is case-insensitive and exact. A null name throws when ToUpper is called on
		/// it, and "master2" does not match.
		/// </summary>
		public override bool IsSystemDatabase(string name)
		{
			return SystemDatabases.Contains(name.ToUpper());
		}

		/// <summary>
		/// Runs two separate catalog queries, one for tables and one for views, and fills both out
		/// lists before returning. It returns true when either list has a name. A cancel request
		/// inside GetObjectNames throws OperationCanceledException, which leaves this method before
		/// it returns.
		/// </summary>
		public override bool GetObjectsForDataSearch(string database, IAsyncOperation asyncOperation, out IEnumerable<string> tables, out IEnumerable<string> views)
		{
			tables = GetObjectNames(database, "Table", asyncOperation);
			views = GetObjectNames(database, "View", asyncOperation);

			return tables.Any() || views.Any();
		}

		/// <summary>
		/// Table and View start the type list for every search mode, and they are the only types in
		/// Data mode.
		/// </summary>
		private readonly string[] DataObjectTypes = new string[2]
		{
			"Table",
			"View"
		};
		/// <summary>
		/// Metadata mode adds the 37 metadata types and Ddl mode adds the 6 DDL types; the lists do
		/// not overlap with Table and View, so no type appears twice. For example, Ddl mode builds
		/// 8 types, and RemoveUnsupportedTypes then drops any the open server does not report, such
		/// as Synonym on a server without that property.
		/// </summary>
		public override List<string> GetSearchObjectTypes(ObjectSearchMode searchMode)
		{
			List<string> list = new List<string>(DataObjectTypes);
			if (searchMode == ObjectSearchMode.Metadata)
			{
				list.AddRange(MetadataObjectTypes);
			}
			if (searchMode == ObjectSearchMode.Ddl)
			{
				list.AddRange(DdlObjectTypes);
			}
			RemoveUnsupportedTypes(list);
			return list;
		}

		/// <summary>
		/// Opens the connection first, because the query text depends on ServerInformation. The
		/// query runs under a lock context that includes the read-uncommitted locker, and the
		/// method returns an array copy of the names.
		/// </summary>
		public override IEnumerable<string> GetAvailableDatabases()
		{
			ConnectionSupport.Open();
			List<string> databases = new List<string>();
			// Servers with a version number below 9000000 are read from master.dbo.sysdatabases
			// and newer ones from sys.databases. Both queries are ordered by name and filtered by
			// a status or state condition.
			QueryHelper.ExecuteReader(ConnectionSupport, (ConnectionSupport.ServerInformation.ServerVersionNumber < 9000000) ? "SELECT name FROM master.dbo.sysdatabases WHERE status & 0x100000000 = 0 ORDER BY name" : "SELECT name FROM sys.databases WHERE state IN (0, 4, 5) ORDER BY name", Container.Resolve<LockConnectionContext>().SetDatabase(ConnectionSupport).AddLockers("ReadUncommitedConnectionLocker"), null, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					databases.Add(reader.GetString(0));
				}
			});
			return databases.ToArray();
		}

		/// <summary>
		/// Types whose definition text is searched in Ddl mode. All six also appear in
		/// MetadataObjectTypes.
		/// </summary>
		private readonly string[] DdlObjectTypes = new string[6]
		{
			"Procedure",
			"AggregateFunction",
			"ScalarFunction",
			"TableValuedFunction",
			"Trigger",
			"Synonym"
		};

		/// <summary>
		/// Turns the group keys produced by GetTypeGroupName into localized display strings. An
		/// unknown key is returned unchanged, so new groups still display under their raw key.
		/// </summary>
		public override string GetDisplayGroupNameByType(string groupName)
		{
			switch (groupName)
			{
				case "Programmability":
					return DbObjectSqlSR.Programmability;
				case "ServiceBroker":
					return DbObjectSqlSR.ServiceBroker;
				case "Storage":
					return DbObjectSqlSR.Storage;
				case "Security":
					return DbObjectSqlSR.SecurityObjects;
				case "Common":
					return DbObjectSqlSR.CategoryCommon;
				default:
					return groupName;
			}
		}

		/// <summary>
		/// Types added to Table and View in Metadata mode. Each name is also used as a server
		/// property id when unsupported types are pruned.
		/// </summary>
		private readonly string[] MetadataObjectTypes = new string[37]
		{
			"Column",
			"Index",
			"Constraint",
			"Synonym",
			"Procedure",
			"AggregateFunction",
			"ScalarFunction",
			"TableValuedFunction",
			"Trigger",
			"Sequence",
			"Assembly",
			"UserDataType",
			"UserTableType",
			"ClrType",
			"XmlSchemaCollection",
			"Rule",
			"Default",
			"MessageType",
			"Contract",
			"Queue",
			"Service",
			"Route",
			"RemoteServiceBinding",
			"BrokerPriority",
			"EventNotification",
			"FullTextCatalog",
			"PartitionScheme",
			"PartitionFunction",
			"FullTextStoplist",
			"SearchPropertyList",
			"User",
			"DatabaseRole",
			"ApplicationRole",
			"Schema",
			"AsymmetricKey",
			"Certificate",
			"SymmetricKey"
		};

		/// <summary>
		/// Assigns each type name to one of five group keys. Table, View, Column, Index,
		/// Constraint, Synonym and any unknown name fall through to "Common". "UserType" is grouped
		/// here even though none of this class's type lists contain it.
		/// </summary>
		public override string GetTypeGroupName(string name)
		{
			switch (name)
			{
				case "Procedure":
				case "AggregateFunction":
				case "ScalarFunction":
				case "TableValuedFunction":
				case "XmlSchemaCollection":
				case "Trigger":
				case "ClrType":
				case "Default":
				case "Sequence":
				case "Assembly":
				case "UserType":
				case "UserDataType":
				case "UserTableType":
				case "Rule":
					return "Programmability";
				case "EventNotification":
				case "BrokerPriority":
				case "Service":
				case "Contract":
				case "MessageType":
				case "Queue":
				case "Route":
				case "RemoteServiceBinding":
					return "ServiceBroker";
				case "PartitionFunction":
				case "FullTextCatalog":
				case "PartitionScheme":
				case "FullTextStoplist":
				case "SearchPropertyList":
					return "Storage";
				case "DatabaseRole":
				case "SymmetricKey":
				case "AsymmetricKey":
				case "User":
				case "Certificate":
				case "ApplicationRole":
				case "Schema":
					return "Security";
				default:
					return "Common";
			}
		}

		/// <summary>
		/// Types that the shared all-objects query from SqlMetadataSql.GetFindAllObjects returns.
		/// If the requested list contains any of them, that query becomes the first part of the
		/// UNION. BuildSysObjectsTypeCondition then narrows it by type code.
		/// </summary>
		private readonly string[] SysObjectsTypes = new string[13]
		{
			"Constraint",
			"Trigger",
			"Procedure",
			"AggregateFunction",
			"ScalarFunction",
			"TableValuedFunction",
			"Table",
			"Synonym",
			"View",
			"Sequence",
			"Rule",
			"Queue",
			"Default"
		};

		/// <summary>
		/// TOP 0 returns no rows but keeps the full column schema. The table name is inserted
		/// verbatim, so the caller must pass it already qualified and quoted.
		/// </summary>
		protected override string GetSchemaTableQuery(string tableName)
		{
			return string.Format(CultureInfo.InvariantCulture, "SELECT TOP {1} * FROM {0}", tableName, 0);
		}

		/// <summary>
		/// Builds the LIKE condition template for one column type. {0} and {1} are left as
		/// placeholders for the caller to fill with the column and the pattern. For variant, xml,
		/// udt, text and ntext, the column is first converted to NVARCHAR(MAX), or to
		/// NVARCHAR(4000) when the server lacks "SupportsSystemView". UPPER is wrapped around it
		/// unless MatchCase is set.
		/// </summary>
		protected override string GetSubCondition(int rawDataType)
		{
			// Only raw codes defined in SqlType reach the switch. Any other code still goes
			// through the base condition and the cast to SqlType below.
			if (Enum.IsDefined(typeof(SqlType), rawDataType))
			{
				switch ((SqlType)rawDataType)
				{
					case SqlType.Variant:
					case SqlType.Xml:
					case SqlType.Udt:
					case SqlType.Text:
					case SqlType.NText:
						{
							string value = ((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported("SupportsSystemView") ? "NVARCHAR(MAX)" : "NVARCHAR(4000)";
							if (!base.FindOptions.MatchCase)
							{
								return "UPPER(CONVERT(" + value + ", {0})) LIKE '{1}' ESCAPE N'\\'";
							}
							return "CONVERT(" + value + ", {0}) LIKE '{1}' ESCAPE N'\\'";
						}
				}
			}
			// All other types reuse the base condition and add an ESCAPE clause. Unicode types get
			// an N'' literal so the escape character is an nvarchar like the column.
			string text = base.GetSubCondition(rawDataType);
			string typeName = SqlColumnType.GetTypeName((SqlType)rawDataType);
			if (typeName == "nvarchar" || typeName == "nvarchar(max)" || typeName == "nchar" || typeName == "ntext")
			{
				text += " ESCAPE N'\\'";
			}
			else
			{
				text += " ESCAPE '\\'";
			}
			return text;
		}

		/// <summary>
		/// Runs the base search setup first, then prunes FindTypes for the open server. Nothing is
		/// searched when no type is left.
		/// </summary>
		protected override void SearchOperation()
		{
			base.SearchOperation();
			RemoveUnsupportedTypes(base.FindTypes);
			if (base.FindTypes.Count != 0)
			{
				StringBuilder stringBuilder = new StringBuilder("{0} LIKE ");
				// Sets the start-of-search status only when no status text has been set yet, so an
				// existing message is not overwritten.
				if (string.IsNullOrEmpty(((AsyncUIOperation)operation).StatusText))
				{
					((AsyncUIOperation)operation).StatusText = Devart.SytaTor.SR.FindObjectForm_SearchStated;
				}

				// Doubles single quotes so the pattern stays inside a T-SQL string literal. The
				// same converted pattern is also embedded in the DDL wrapper query that
				// BuildObjectsQuery produces.
				dataSearchPatternConverted = dataSearchPatternConverted.Replace("'", "''");

				stringBuilder.Append("'").Append(dataSearchPatternConverted).Append("'");
				// The query is built once and shared by all owner threads. It must be built after
				// the pattern conversion above, because Ddl mode embeds the pattern in the query
				// text.
				string query = BuildObjectsQuery(base.FindTypes);
				// Owners are processed concurrently, so AddResult, FullTextSearch and LookForData
				// can be called from several threads at once. Cancellation is checked before each
				// owner's query and again between the objects of that owner.
				Parallel.ForEach(base.OwnerObjects, delegate (string owner)
				{
					if (!((AsyncOperation)operation).CancelRequested)
					{
						List<DbObjectInfo> list = new List<DbObjectInfo>(LoadObjects(query, owner));
						if (operation.SearchMode == ObjectSearchMode.Metadata)
						{
							foreach (DbObjectInfo item in list)
							{
								if (((AsyncOperation)operation).CancelRequested)
								{
									break;
								}
								// Updates the status bar with empty text before each metadata
								// match is added.
								operation.StatusBarText(string.Empty, string.Empty, true);
								AddResult(item, string.Empty);
							}
						}
						else if (operation.SearchMode == ObjectSearchMode.Ddl)
						{
							FullTextSearch(list);
						}
						else if (operation.SearchMode == ObjectSearchMode.Data)
						{
							foreach (DbObjectInfo item2 in list)
							{
								if (((AsyncOperation)operation).CancelRequested)
								{
									break;
								}
								LookForData(item2, owner);
							}
						}
					}
				});
			}
		}

		/// <summary>
		/// SqlFunction objects are classed by their category: Inline and Multiline both become
		/// TableValuedFunction, and any other category becomes "Function". Objects of every other
		/// kind use the base mapping.
		/// </summary>
		protected override string GetObjectType(IDbObject dbObject)
		{
			SqlFunction sqlFunction = dbObject as SqlFunction;
			if (sqlFunction == null)
			{
				return base.GetObjectType(dbObject);
			}
			switch (sqlFunction.FunctionCategory)
			{
				case FunctionCategory.Aggregate:
					return "AggregateFunction";
				case FunctionCategory.Inline:
				case FunctionCategory.Multiline:
					return "TableValuedFunction";
				case FunctionCategory.Scalar:
					return "ScalarFunction";
				default:
					return "Function";
			}
		}

		/// <summary>
		/// Only raw type code 14 gets IgnoreCase added, and it gets it even when the base options
		/// are case-sensitive.
		/// </summary>
		protected override RegexOptions CreateLookForDataOptions(int rawDataType)
		{
			RegexOptions regexOptions = base.CreateLookForDataOptions(rawDataType);
			if (14 == rawDataType)
			{
				regexOptions |= RegexOptions.IgnoreCase;
			}
			return regexOptions;
		}

		/// <summary>
		/// Each pair's key becomes the schema and its value the object name. Every sample gets
		/// ObjectId -1L, and the result array keeps the input order.
		/// </summary>
		protected override object[] GetCriteria(IEnumerable<KeyValuePair<string, string>> objectSchemaPairs)
		{
			object[] result = objectSchemaPairs.Select((KeyValuePair<string, string> o) => new SampleObject
			{
				Name = o.Value, 
				SchemaName = o.Key, 
				ObjectId = -1L
			}).ToArray();
			return result;
		}

		/// <summary>
		/// Lists one object type in dbName by running the same catalog query under read-uncommitted
		/// isolation. A schema-qualified row gives "schema.object", for example dbo and Orders give
		/// "dbo.Orders", and a row with an empty schema gives just the object name. A cancel
		/// request throws OperationCanceledException from inside the reader loop.
		/// </summary>
		private List<string> GetObjectNames(string dbName, string type, IAsyncOperation operation)
		{
			List<string> typedTables = new List<string>();
			string allTablesQuery = BuildObjectsQuery(new List<string> { type });

			QueryHelper.ExecuteUncommitedReader(ConnectionSupport, allTablesQuery, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					if (operation.CancelRequested)
					{
						throw new OperationCanceledException();
					}
					var objectName = reader.GetString(reader.GetOrdinal("object_name"));
					var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
					typedTables.Add(string.IsNullOrEmpty(schemaName) ? objectName : string.Format("{0}.{1}", schemaName, objectName));
				}
			}, dbName);

			return typedTables;
		}

		/// <summary>
		/// Builds the catalog query for the requested types. Every part returns the same six
		/// columns: object_id, object_name, schema_name, object_type, parent_name and parent_type.
		/// These are the columns LoadObjects and GetObjectNames read by name, and the UNION ALL
		/// depends on them matching. The final ORDER BY applies to the whole union.
		/// </summary>
		private string BuildObjectsQuery(List<string> list)
		{
			bool hasSysObjectsTypes = ContainsAny(list, SysObjectsTypes);
			bool isSql2005 = ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000;
			bool isSql2008 = ConnectionSupport.ServerInformation.ServerVersionNumber >= 10000000;
			StringBuilder query = new StringBuilder();
			if (hasSysObjectsTypes)
			{
				query.Append(SqlMetadataSql.GetFindAllObjects(ConnectionSupport.ServerInformation));
			}
			// Non-empty only when the shared sysobjects query was appended. Its type filter and
			// the database-level trigger branch depend on that query.
			if (query.Length > 0)
			{
				string typeCondition = BuildSysObjectsTypeCondition(list);
				if (!string.IsNullOrEmpty(typeCondition))
				{
					// The type condition is joined to the shared query's text with AND. An empty
					// condition means every supported sysobjects type was chosen, so no filter is
					// added.
					query.AppendLine().Append(" AND ").AppendLine().Append(typeCondition);
				}
				// Triggers with parent_id = 0 are listed from sys.triggers with no schema and type
				// code 'DDLTR'. This is done only for version 9000000 and above, and only when
				// Trigger is requested.
				if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000 && list.Contains("Trigger"))
				{
					query.AppendLine().Append("UNION ALL").AppendLine();
					query.Append("SELECT\r\n  [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'DDLTR' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.triggers\r\nWHERE parent_id = 0");
				}
			}
			// Below 9000000, all principals come from dbo.sysusers in one query with OR'd flags.
			// User and Schema both select user rows. For example, User and ApplicationRole give
			// "isntuser = 1 OR issqluser = 1 OR isapprole = 1".
			if (!isSql2005)
			{
				StringBuilder principalCondition = new StringBuilder();
				if (list.Contains("User") || list.Contains("Schema"))
				{
					principalCondition.Append("isntuser = 1 OR issqluser = 1");
				}
				if (list.Contains("DatabaseRole"))
				{
					AppendWithSeparator(principalCondition, " OR ", "issqlrole = 1");
				}
				if (list.Contains("ApplicationRole"))
				{
					AppendWithSeparator(principalCondition, " OR ", "isapprole = 1");
				}
				if (principalCondition.Length > 0)
				{
					AppendQueryPart(query, "UNION ALL", string.Format("{0} WHERE {1}", "SELECT\r\n  [uid] AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  CASE \r\n    WHEN isntuser = 1 or issqluser = 1 THEN 'USR'\r\n    WHEN isapprole = 1 THEN 'ARL'\r\n    WHEN issqlrole = 1 THEN 'RL'\r\n    ELSE ' '\r\n  END AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM dbo.sysusers", principalCondition.ToString()));
				}
			}
			else
			{
				// At 9000000 and above, users, schemas and roles each get their own part. Roles
				// share one query whose type list is 'R', 'A', or just one of the two.
				if (list.Contains("User"))
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  principal_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'USR' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.database_principals\r\nWHERE [type] in ('S', 'C', 'K', 'U', 'G', 'E', 'X')");
				}
				if (list.Contains("Schema"))
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  [schema_id] AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'SCH' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.schemas");
				}
				StringBuilder roleTypes = new StringBuilder();
				if (list.Contains("DatabaseRole"))
				{
					roleTypes.Append("'R'");
				}
				if (list.Contains("ApplicationRole"))
				{
					AppendWithSeparator(roleTypes, ", ", "'A'");
				}
				if (roleTypes.Length > 0)
				{
					AppendQueryPart(query, "UNION ALL", string.Format("{0} WHERE [type] in ({1})", "SELECT\r\n  principal_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  CASE WHEN [type] = 'R' THEN 'RL' ELSE 'ARL' END AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.database_principals", roleTypes.ToString()));
				}
			}
			// Full-text catalogs come from dbo.sysfulltextcatalogs below 9000000 and from
			// sys.fulltext_catalogs otherwise, with the same output columns.
			if (!isSql2005)
			{
				if (list.Contains("FullTextCatalog"))
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  ftcatid AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'FTC' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM dbo.sysfulltextcatalogs");
				}
			}
			else if (list.Contains("FullTextCatalog"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  fulltext_catalog_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'FTC' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.fulltext_catalogs");
			}
			// User types have three tiers: systypes below 9000000, sys.types without table types
			// below 10000000, and sys.types with table types from 10000000. In the middle tier,
			// choosing only one of UserDataType and ClrType filters by is_assembly_type.
			if (!isSql2005)
			{
				if (list.Contains("UserDataType"))
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  xusertype AS [object_id],\r\n  name AS [object_name],\r\n  USER_NAME(uid) AS [schema_name],\r\n  'UT' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM dbo.systypes\r\nWHERE xusertype > 256");
				}
			}
			else if (!isSql2008)
			{
				if (list.Contains("UserDataType") && list.Contains("ClrType"))
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  user_type_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  CASE \r\n      WHEN is_assembly_type = 1 THEN 'CLR'\r\n      ELSE 'UT'\r\n    END AS object_type,\r\n    NULL AS parent_name,\r\n    NULL AS parent_type \r\nFROM sys.types\r\nWHERE is_user_defined = 1\r\n    AND [schema_id] != 4");
				}
				else if (list.Contains("UserDataType"))
				{
					AppendQueryPart(query, "UNION ALL", string.Format("{0} AND {1}", "SELECT\r\n  user_type_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  CASE \r\n      WHEN is_assembly_type = 1 THEN 'CLR'\r\n      ELSE 'UT'\r\n    END AS object_type,\r\n    NULL AS parent_name,\r\n    NULL AS parent_type \r\nFROM sys.types\r\nWHERE is_user_defined = 1\r\n    AND [schema_id] != 4", "is_assembly_type = 0"));
				}
				else if (list.Contains("ClrType"))
				{
					AppendQueryPart(query, "UNION ALL", string.Format("{0} AND {1}", "SELECT\r\n  user_type_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  CASE \r\n      WHEN is_assembly_type = 1 THEN 'CLR'\r\n      ELSE 'UT'\r\n    END AS object_type,\r\n    NULL AS parent_name,\r\n    NULL AS parent_type \r\nFROM sys.types\r\nWHERE is_user_defined = 1\r\n    AND [schema_id] != 4", "is_assembly_type = 1"));
				}
			}
			else if (list.Contains("UserDataType") || list.Contains("UserTableType") || list.Contains("ClrType"))
			{
				// Derives the sys.types filter. For example, UserDataType alone gives
				// "is_table_type = 0 AND is_assembly_type = 0", and UserTableType with ClrType
				// gives "is_table_type = 1 OR is_assembly_type = 1". UserDataType with both others
				// gives an empty filter, so the unfiltered query is used.
				StringBuilder typeFilter = new StringBuilder();
				if (list.Contains("UserDataType"))
				{
					if (!list.Contains("UserTableType"))
					{
						typeFilter.Append("is_table_type = 0");
					}
					if (!list.Contains("ClrType"))
					{
						AppendWithSeparator(typeFilter, " AND ", "is_assembly_type = 0");
					}
				}
				else
				{
					if (list.Contains("UserTableType"))
					{
						typeFilter.Append("is_table_type = 1");
					}
					if (list.Contains("ClrType"))
					{
						AppendWithSeparator(typeFilter, " OR ", "is_assembly_type = 1");
					}
				}
				if (typeFilter.Length > 0)
				{
					AppendQueryPart(query, "UNION ALL", string.Format("{0} AND ({1})", "SELECT\r\n  user_type_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  CASE \r\n      WHEN is_table_type = 1 THEN 'TT'\r\n      WHEN is_assembly_type = 1 THEN 'CLR'\r\n      ELSE 'UT'\r\n    END AS object_type,\r\n    NULL AS parent_name,\r\n    NULL AS parent_type \r\nFROM sys.types\r\nWHERE is_user_defined = 1\r\n    AND [schema_id] != 4", typeFilter));
				}
				else
				{
					AppendQueryPart(query, "UNION ALL", "SELECT\r\n  user_type_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  CASE \r\n      WHEN is_table_type = 1 THEN 'TT'\r\n      WHEN is_assembly_type = 1 THEN 'CLR'\r\n      ELSE 'UT'\r\n    END AS object_type,\r\n    NULL AS parent_name,\r\n    NULL AS parent_type \r\nFROM sys.types\r\nWHERE is_user_defined = 1\r\n    AND [schema_id] != 4");
				}
			}
			// Columns and indexes use the shared SqlMetadataSql builders in ObjectTypeTree form,
			// which keeps them in the same column layout as the other parts.
			if (list.Contains("Column"))
			{
				AppendQueryPart(query, "UNION ALL", SqlMetadataSql.GetFindAllColumns(ConnectionSupport.ServerInformation, Devart.SytaTor.SchemaType.ObjectTypeTree));
			}
			if (list.Contains("Index"))
			{
				AppendQueryPart(query, "UNION ALL", SqlMetadataSql.GetFindAllIndexes(ConnectionSupport.ServerInformation, Devart.SytaTor.SchemaType.ObjectTypeTree));
			}
			// The catalog-view parts from here down are added with no server version check,
			// whenever their type is requested.
			if (list.Contains("AsymmetricKey"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  asymmetric_key_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'AK' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.asymmetric_keys");
			}
			if (list.Contains("Certificate"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  certificate_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'CE' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.certificates");
			}
			if (list.Contains("SymmetricKey"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  symmetric_key_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'SK' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.symmetric_keys");
			}
			if (list.Contains("PartitionScheme"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  function_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'PS' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.partition_schemes");
			}
			if (list.Contains("PartitionFunction"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  function_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'PF' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.partition_functions");
			}
			if (list.Contains("FullTextStoplist"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  stoplist_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'FTS' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.fulltext_stoplists");
			}
			if (list.Contains("SearchPropertyList"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  property_list_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'FP' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.registered_search_property_lists");
			}
			if (list.Contains("MessageType"))
			{
				// Names are collated to the database default so they can be combined with the
				// other branches' names in the UNION and the ORDER BY.
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  message_type_id AS [object_id],\r\n  name COLLATE DATABASE_DEFAULT AS [object_name],\r\n  NULL AS [schema_name],\r\n  'MT' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.service_message_types\r\nWHERE message_type_id > 65535");
			}
			if (list.Contains("Contract"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  service_contract_id AS [object_id],\r\n  name COLLATE database_default AS [object_name],\r\n  NULL AS [schema_name],\r\n  'SC' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.service_contracts\r\nWHERE service_contract_id > 65535");
			}
			if (list.Contains("Service"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT \r\n  service_id AS [object_id],\r\n  name COLLATE database_default AS [object_name],\r\n  NULL AS [schema_name],\r\n  'SV' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.services\r\nWHERE service_id > 65535");
			}
			if (list.Contains("Route"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT \r\n  route_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'RT' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.routes");
			}
			if (list.Contains("RemoteServiceBinding"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  remote_service_binding_id AS [object_id],\r\n  name COLLATE database_default AS [object_name],\r\n  NULL AS [schema_name],\r\n  'RSB' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.remote_service_bindings");
			}
			if (list.Contains("BrokerPriority"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  priority_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'BP' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type\r\nFROM sys.conversation_priorities");
			}
			if (list.Contains("EventNotification"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  sysevn.[object_id],\r\n  sysevn.name AS [object_name],\r\n  SCHEMA_NAME(sysobj.[schema_id]) AS [schema_name],\r\n  'EN' AS object_type,\r\n  sysobj.name AS parent_name,\r\n  RTRIM(sysobj.[type]) AS parent_type\r\nFROM sys.event_notifications sysevn\r\nLEFT JOIN sys.objects sysobj ON sysevn.[parent_id] = sysobj.[object_id]");
			}
			if (list.Contains("Assembly"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT\r\n  assembly_id AS [object_id],\r\n  name AS [object_name],\r\n  NULL AS [schema_name],\r\n  'ASM' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.assemblies");
			}
			if (list.Contains("XmlSchemaCollection"))
			{
				AppendQueryPart(query, "UNION ALL", "SELECT    \r\n  xml_collection_id AS [object_id],\r\n  name AS [object_name],\r\n  SCHEMA_NAME([schema_id]) AS [schema_name],\r\n  'XML' AS object_type,\r\n  NULL AS parent_name,\r\n  NULL AS parent_type \r\nFROM sys.xml_schema_collections\r\nWHERE [schema_id] != 4");
			}
			// In Ddl mode, the whole union is passed to GetAllObjectsForDDL with the converted
			// pattern, and the ORDER BY is added after that. A null operation skips this step.
			if (operation != null && operation.SearchMode == ObjectSearchMode.Ddl)
			{
				query = new StringBuilder(SqlMetadataSql.GetAllObjectsForDDL(ConnectionSupport.ServerInformation, dataSearchPatternConverted, query.ToString()));
			}
			return query.AppendLine().Append("ORDER BY schema_name, parent_name, object_name").ToString();
		}

		/// <summary>
		/// Returns an empty string when every server-supported sysobjects type is in the list, so
		/// no filter is needed. Otherwise it returns one parenthesized condition. For example, only
		/// Table and View, on a server without "ExternalTable", give "(sysobj.type in ('U', 'V'))".
		/// </summary>
		private string BuildSysObjectsTypeCondition(List<string> list)
		{
			List<string> supportedTypes = new List<string>(SysObjectsTypes);
			RemoveUnsupportedTypes(supportedTypes);
			bool allTypesSelected = true;
			foreach (string item in supportedTypes)
			{
				if (!list.Contains(item))
				{
					allTypesSelected = false;
					break;
				}
			}
			if (allTypesSelected)
			{
				return string.Empty;
			}
			StringBuilder stringBuilder = new StringBuilder();
			if (list.Contains("Constraint"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'C', 'F', 'PK', 'UQ'");
			}
			if (list.Contains("Trigger"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'TA', 'TR'");
			}
			if (list.Contains("Procedure"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'RF', 'P', 'PC', 'X'");
			}
			if (list.Contains("AggregateFunction"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'AF'");
			}
			if (list.Contains("ScalarFunction"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'FN', 'FS'");
			}
			if (list.Contains("TableValuedFunction"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'IF', 'TF', 'FT'");
			}
			if (list.Contains("Table"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'U'");
				// External tables are added to the Table codes only when the server reports the
				// "ExternalTable" property.
				if (((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported("ExternalTable"))
				{
					AppendWithSeparator(stringBuilder, ", ", "'ET'");
				}
			}
			if (list.Contains("Synonym"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'SN'");
			}
			if (list.Contains("View"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'V'");
			}
			if (list.Contains("Sequence"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'SO'");
			}
			if (list.Contains("Rule"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'R'");
			}
			if (list.Contains("Queue"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'SQ'");
			}
			// Type 'D' covers both default constraints and standalone defaults. When both are
			// requested, plain 'D' joins the IN list. When only one is requested, a parent check
			// tells them apart: parent_object_id on 9000000 and above, parent_obj on older
			// servers.
			StringBuilder stringBuilder2 = new StringBuilder();
			if (list.Contains("Constraint") && list.Contains("Default"))
			{
				AppendWithSeparator(stringBuilder, ", ", "'D'");
			}
			else if (ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000)
			{
				if (list.Contains("Constraint"))
				{
					stringBuilder2.Append("(sysobj.type = 'D' AND sysobj.parent_object_id != 0)");
				}
				else if (list.Contains("Default"))
				{
					stringBuilder2.Append("(sysobj.type = 'D' AND sysobj.parent_object_id = 0)");
				}
			}
			else if (list.Contains("Constraint"))
			{
				stringBuilder2.Append("(sysobj.xtype = 'D' AND sysobj.parent_obj != 0)");
			}
			else if (list.Contains("Default"))
			{
				stringBuilder2.Append("(sysobj.xtype = 'D' AND sysobj.parent_obj = 0)");
			}
			if (stringBuilder.Length > 0)
			{
				// The IN wrapper is added only after all codes are collected. An empty code list,
				// for example Default alone, leaves just the parent-check condition.
				stringBuilder.Insert(0, "sysobj.type in (");
				stringBuilder.Append(")");
			}
			if (stringBuilder2.Length > 0)
			{
				AppendWithSeparator(stringBuilder, " OR ", stringBuilder2.ToString());
			}
			return string.Format("({0})", stringBuilder);
		}

		/// <summary>
		/// Runs the query on the owner's command and turns each row into a DbObjectInfo. A row is
		/// kept only if it matches the name pattern, its type is known, and it is among any
		/// selected FindObjects. Cancellation ends the read loop and returns the rows collected so
		/// far. The reader is closed in finally, even when a row throws.
		/// </summary>
		private IList<DbObjectInfo> LoadObjects(string query, string owner)
		{
			List<DbObjectInfo> list = new List<DbObjectInfo>();
			IDataReader dataReader = QueryHelper.ExecuteReader(operation.GetCommand(owner), query);
			bool hasPattern = !string.IsNullOrEmpty(objectSearchPattern);
			try
			{
				ISchemaObjectNameConverter schemaObjectNameConverter = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
				while (dataReader.Read() && !((AsyncOperation)operation).CancelRequested)
				{
					string objectName = dataReader.GetString(dataReader.GetOrdinal("object_name"));
					// schema_name, parent_name and parent_type are read with GetValue and "as
					// string", so a database NULL becomes a C# null instead of throwing.
					string schemaName = dataReader.GetValue(dataReader.GetOrdinal("schema_name")) as string;
					string objectType = dataReader.GetString(dataReader.GetOrdinal("object_type"));
					string typeName = SqlDbObjectUtils.GetType(objectType);
					// The pattern is tested against the object name. It is tested against the
					// schema name too, but only for types that are not child objects. Matching
					// ignores case unless MatchCase is set.
					if (hasPattern && !(base.IsMatch(objectName, objectSearchPattern, !base.FindOptions.MatchCase) || (!IsChildObjectType(typeName) && base.IsMatch(schemaName, objectSearchPattern, !base.FindOptions.MatchCase))))
					{
						continue;
					}
					if (typeName == "Unknown")
					{
						continue;
					}
					if (typeName == "Function")
					{
						// A generic "Function" type is refined with the raw type code, for example
						// "IF" becomes TableValuedFunction.
						typeName = GetFunctionType(objectType);
					}
					if (base.FindObjects != null && base.FindObjects.Count > 0)
					{
						if (!base.FindObjects.ContainsKey(typeName))
						{
							continue;
						}
						// Selected objects are keyed by type and identified as
						// "owner.schema.object", or "owner.object" without a schema. For example,
						// owner "Sales", schema "dbo" and table "Orders" give "Sales.dbo.Orders".
						string item = (string.IsNullOrEmpty(schemaName) ? (owner + "." + objectName) : (owner + "." + schemaName + "." + objectName));
						if (!base.FindObjects[typeName].Contains(item))
						{
							continue;
						}
					}
					string parentName = dataReader.GetValue(dataReader.GetOrdinal("parent_name")) as string;
					string parentType = dataReader.GetValue(dataReader.GetOrdinal("parent_type")) as string;
					list.Add(new DbObjectInfo(owner, schemaName, objectName, typeName, parentName, string.IsNullOrEmpty(parentType) ? null : SqlDbObjectUtils.GetType(parentType), schemaObjectNameConverter));
				}
				return list;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}
		}

		/// <summary>
		/// Lists the type names whose schema name is not tested against the search pattern in
		/// LoadObjects. All other names return false.
		/// </summary>
		private bool IsChildObjectType(string typeFullName)
		{
			bool result;
			switch (typeFullName)
			{
				default:
					result = false;
					break;
				case "DefaultConstraint":
				case "CheckConstraint":
				case "ColumnMasterKey":
				case "ForeignKey":
				case "UniqueKey":
				case "Primary":
				case "Column":
				case "Index":
				case "ColumnEncryptionKey":
					result = true;
					break;
			}
			return result;
		}

		/// <summary>
		/// The type name itself is used as the server property id, so a type is unsupported exactly
		/// when the server does not report that property.
		/// </summary>
		private bool IsUnsupportedType(string propertyId)
		{
			return !((IPropertyProvider)ConnectionSupport.ServerInformation).IsPropertySupported(propertyId);
		}

		/// <summary>
		/// Prunes the list in place, and only when a connection exists and is open. Otherwise the
		/// list is left unchanged.
		/// </summary>
		private void RemoveUnsupportedTypes(List<string> fullList)
		{
			if (ConnectionSupport != null && ConnectionSupport.IsOpen)
			{
				fullList.RemoveAll(IsUnsupportedType);
			}
		}

		/// <summary>
		/// Adds the separator only before the second and later items, so the first item has no
		/// leading separator.
		/// </summary>
		private void AppendWithSeparator(StringBuilder builder, string separator, string text)
		{
			if (builder.Length > 0)
			{
				builder.Append(separator);
			}
			builder.Append(text);
		}

		/// <summary>
		/// Like AppendWithSeparator, but it puts the separator, such as UNION ALL, on its own line
		/// between the query parts.
		/// </summary>
		private void AppendQueryPart(StringBuilder builder, string separator, string text)
		{
			if (builder.Length > 0)
			{
				builder.AppendLine().Append(separator).AppendLine();
			}
			builder.Append(text);
		}

		/// <summary>
		/// Returns true on the first item found in the list. An empty items sequence returns false.
		/// </summary>
		private static bool ContainsAny(List<string> list, IEnumerable<string> items)
		{
			foreach (string item in items)
			{
				if (list.Contains(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Maps the raw function codes to the function type names that GetObjectType also uses. An
		/// unknown code is returned unchanged.
		/// </summary>
		private string GetFunctionType(string type)
		{
			switch (type)
			{
				case "AF":
					return "AggregateFunction";
				case "IF":
				case "TF":
				case "FT":
					return "TableValuedFunction";
				case "FN":
				case "FS":
					return "ScalarFunction";
				default:
					return type;
			}
		}
		/// <summary>
		/// Supplies the characters returned by ProviderSpecificEscapedSqlChars.
		/// </summary>
		private readonly char[] EscapedSqlChars = new char[2] { '[', ']' };
	}
}
