/*
 * Specializes the generic schema export for SQL Server. At initialization it pins comparison
 * options. While data is read it switches the session to READ COMMITTED and restores the earlier
 * level on release, and it wraps the script in USE / SET NOEXEC guards. During describing, user
 * and role groups are copied into the database's security object before unselected groups are
 * emptied, and SkipChildrenItem filters built-in schemas, users, roles, routes, logins, system
 * assemblies and temporal history tables unless the template names them explicitly. For data it
 * sizes fixed-width rows, picks a value reader once per column index, and can disable foreign keys
 * or drop keys around the base dump, undoing them in reverse order.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Globalization;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Data;
using Devart.SytaTor.Interfaces.SchemaTools;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Utils;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	internal class SqlServerSchemaExport : SchemaExport
	{
		/// <summary>
		/// Matched by SkipChildrenItem for the "Schema" group using List.Contains, so the match
		/// against dbObject.Name is ordinal and case-sensitive.
		/// </summary>
		private static readonly IList<string> ExcludedSchemas = new List<string> { "dbo", "sys", "INFORMATION_SCHEMA", "guest", "db_accessadmin", "db_backupoperator", "db_datareader", "db_datawriter", "db_ddladmin", "db_denydatareader", "db_denydatawriter", "db_owner", "db_securityadmin" };

		private static readonly IList<string> ExcludedUsers = new List<string> { "dbo", "sys", "INFORMATION_SCHEMA", "guest" };

		/// <summary>
		/// Shared by both the "DatabaseRole" and "ApplicationRole" groups.
		/// </summary>
		private static readonly IList<string> ExcludedRoles = new List<string> { "db_accessadmin", "db_backupoperator", "db_datareader", "db_datawriter", "db_ddladmin", "db_denydatareader", "db_denydatawriter", "db_owner", "db_securityadmin", "public" };

		private static readonly IList<string> ExcludedRoutes = new List<string> { "AutoCreatedLocal" };

		private static readonly IList<string> ExcludedLogins = new List<string> { "sa" };

		/// <summary>
		/// Isolation level the session had before data export; null means ReleaseConnection has
		/// nothing to restore.
		/// </summary>
		private string originalIsolationLevel;

		public SqlServerSchemaExport()
		{
		}

		protected override Guid ProviderId
		{
			get { return Constants.SqlProviderId; }
		}

		protected override bool CreateForeignKeysAfterDml
		{
			get { return true; }
		}

		protected override bool ScriptBuilderControlsTransaction
		{
			// The script builder owns the transaction only when the base allows it and the export
			// produces a single script.
			get { return base.ScriptBuilderControlsTransaction && base.SchemaExportTemplate.Mode == SchemaExportMode.Single; }
		}

		protected override bool NeedDescribeTriggers
		{
			get
			{
				// Triggers are described only if the server supports them and ScriptDMLTriggers is
				// on; in a partial export a Table or View selection is also needed, e.g. selecting
				// only "View" gives true, only "Procedure" gives false.
				if (((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).IsPropertySupported("Trigger"))
				{
					if (SytaTorUtils.GetOptionValue<bool>(base.SchemaExportTemplate.Options, "ScriptDMLTriggers", false))
					{
						if (!base.SchemaExportTemplate.ExportAll && !base.SchemaExportTemplate.DatabaseObjects.ContainsKey("Table"))
						{
							return base.SchemaExportTemplate.DatabaseObjects.ContainsKey("View");
						}
						return true;
					}
					return false;
				}
				return false;
			}
		}

		protected override void CommentTableData(string tableName)
		{
			base.CommentTableData(tableName);
			base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
			// Single quotes in the formatted message are doubled so the N'...' literal stays
			// valid, e.g. a table O'Brien appears as O''Brien.
			base.WriteSchemaExportBuffer("PRINT (N'" + string.Format(SR.DumpingTableData, SytaTorUtils.TrimObjectName(tableName)).Replace("'", "''") + "')", required: false);
		}

		protected override void InitializeSchemaExport()
		{
			base.InitializeSchemaExport();
			// Cleared so a level read in an earlier run is not restored by this run's
			// ReleaseConnection.
			originalIsolationLevel = null;
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreSignatures", true);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("DecryptEncryptedObjects", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("CompareServerObjects", true);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreUserDefaultSchema", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreDefaultCollations", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreReplicatedTables", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreReplicatedProcedures", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreReplicatedSchemas", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreReplicatedRoles", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreReplicationTriggers", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnoreLogins", false);
			((IOptionGroup)(base.ComparisonOptions)).SetValue("CommentDdlForKeysCertificates", false);
			// When the script starts with USE, the NOEXEC guard is forced on so statements after a
			// failed switch are compiled but not executed.
			if ((bool)((IOptionGroup)(base.ComparisonOptions)).GetValue("IncludeUseDatabase"))
			{
				((IOptionGroup)(base.ComparisonOptions)).SetValue("IncludeSetNoExec", true);
			}
		}

		protected override void InitializeConnection()
		{
			base.InitializeConnection();
			// Only data exports on servers with system views, excluding Azure Synapse, touch the
			// isolation level; otherwise the field stays null and release does nothing extra.
			if (!base.SchemaExportTemplate.IncludeData || !((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).IsPropertySupported("SupportsSystemView") || ((bool)((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).GetProperty("IsAzureSynapse")))
			{
				return;
			}
			base.Command.CommandText = SqlMetadataSql.GetTransactionIsolationLevelSqlText(base.ConnectionSupport);
			// ReadIsolationLevel stores the first column of the first row; if no row comes back
			// the field stays null, the switch below still runs and nothing is restored later.
			QueryHelper.ExecuteReader((IDbConnectionExtension)base.Command.Connection, base.Command, ReadIsolationLevel);
			// Already READ COMMITTED: clear the field so no restore happens. Any other level is
			// kept for ReleaseConnection while the session is switched.
			if (string.Equals(originalIsolationLevel, "READ COMMITTED", StringComparison.InvariantCultureIgnoreCase))
			{
				originalIsolationLevel = null;
			}
			else
			{
				QueryHelper.ExecuteNonQuery(base.Command, string.Format(CultureInfo.InvariantCulture, "SET TRANSACTION ISOLATION LEVEL {0}", "READ COMMITTED"));
			}
		}

		private void ReadIsolationLevel(IDataReader reader)
		{
			if (reader.Read())
			{
				originalIsolationLevel = reader.GetString(0);
			}
		}

		protected override void ReleaseConnection()
		{
			if (!string.IsNullOrEmpty(originalIsolationLevel))
			{
				// The restore is issued before the base release runs.
				QueryHelper.ExecuteNonQuery(base.Command, string.Format(CultureInfo.InvariantCulture, "SET TRANSACTION ISOLATION LEVEL {0}", originalIsolationLevel));
			}
			base.ReleaseConnection();
		}

		protected override void WriteSessionParameters()
		{
			base.ScriptBuilderOutput.BuildNewLine();
			base.ScriptBuilderOutput.BeginScript(ScriptType.Database, base.ConnectionSupport.ServerInformation, base.SchemaExportTemplate.IncludeData);
			string databaseName = null;
			// Azure gets no USE. Single mode with IncludeUseDatabase uses the template database;
			// otherwise ScriptCreateDatabase switches to master.
			if (!(bool)((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).GetProperty("IsSqlAzure"))
			{
				if (base.SchemaExportTemplate.Mode == SchemaExportMode.Single && ((IOptionGroup)(base.ComparisonOptions)).GetValue<bool>("IncludeUseDatabase"))
				{
					if (((IOptionGroup)(base.ComparisonOptions)).GetValue<bool>("IncludeUseDatabase"))
					{
						databaseName = base.SchemaExportTemplate.Database;
					}
				}
				else if (SytaTorUtils.GetOptionValue<bool>((IOptionGroup)(base.ComparisonOptions), "ScriptCreateDatabase", false))
				{
					databaseName = "master";
				}
			}
			if (string.IsNullOrEmpty(databaseName))
			{
				return;
			}
			// The name is quoted and validated by NameConverter before it is embedded, and GO ends
			// the batch so later statements run in the new database.
			base.ScriptBuilderOutput.ProcessCustomStatement(string.Format(CultureInfo.InvariantCulture, "USE {0}\r\nGO\r\n", base.NameConverter.Validate(databaseName, ValidateOptions.ValidateQuotations | ValidateOptions.ValidateQualifiers | ValidateOptions.ValidateNameLength, null)), 0);
			if (SytaTorUtils.GetOptionValue<bool>((IOptionGroup)(base.ComparisonOptions), "IncludeSetNoExec", true))
			{
				base.ScriptBuilderOutput.BuildNewLine();
				// Compares with the raw name as an N'...' literal with quotes doubled; on a
				// mismatch execution stays off until PostSchemaExport writes SET NOEXEC OFF.
				base.ScriptBuilderOutput.ProcessCustomStatement(string.Format(CultureInfo.InvariantCulture, "IF DB_NAME() <> N'{0}' SET NOEXEC ON", databaseName.Replace("'", "''")), 0);
			}
		}

		protected override IList<string> GetSchemaInfoGroups(IDbObject dbObject, SubTaskTypes taskType)
		{
			IList<string> schemaInfoGroups = base.GetSchemaInfoGroups(dbObject, taskType);
			// Logins are added to the described groups only for the description task, with
			// ScriptLogins on and a non-Azure server.
			if (taskType == SubTaskTypes.GroupDescription && SytaTorUtils.GetOptionValue<bool>(base.SchemaExportTemplate.Options, "ScriptLogins", false) && !(bool)((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).GetProperty("IsSqlAzure"))
			{
				schemaInfoGroups.Add("Login");
			}
			return schemaInfoGroups;
		}

		protected override void SchemaExportServerScopeObjects(TextWriter writer, SubTaskTypes taskType, IComparisonService comparisonService, IDbObject dbObject, List<IDbObject> objects, bool generateScript, IComparisonServiceParameters parameters)
		{
			// The caller's IgnorePermissions value is saved, forced to true for server-scope
			// objects, and put back in finally even if the base call throws.
			bool value = ((IOptionGroup)(base.ComparisonOptions)).GetValue<bool>("IgnorePermissions");
			try
			{
				((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnorePermissions", true);
				base.SchemaExportServerScopeObjects(writer, taskType, comparisonService, dbObject, objects, generateScript, parameters);
				// Outside single mode, a separate alter script is written with the collected
				// objects as source and a null target.
				if (base.SchemaExportTemplate.Mode != SchemaExportMode.Single && generateScript && objects.Count != 0)
				{
					parameters.Source = objects;
					parameters.Target = null;
					comparisonService.WriteAlterScript(writer, parameters);
				}
			}
			finally
			{
				((IOptionGroup)(base.ComparisonOptions)).SetValue("IgnorePermissions", value);
			}
		}

		protected override void OnDescribeCompleted()
		{
			IDbObjectManager manager = base.Container.Resolve<IDbObjectCache>().GetManager(base.ConnectionSupport);
			// The cast assumes the cached database object is a SqlDatabase; fast privilege access
			// is enabled only if security was built during group describing.
			SqlDatabase sqlDatabase = (SqlDatabase)manager.FindDatabase(base.SchemaExportTemplate.Database, null);
			if (sqlDatabase.Security == null)
			{
				return;
			}
			sqlDatabase.Security.EnableFastObjectPrivilegesAccess();
		}

		protected override void OnGroupDescribeCompleted(string group, IList<IDbObject> objects)
		{
			base.OnGroupDescribeCompleted(group, objects);
			// Only user and database-role groups feed the security object; application roles are
			// not copied.
			if (group != "User" && group != "DatabaseRole")
			{
				return;
			}
			IDbObjectManager manager = base.Container.Resolve<IDbObjectCache>().GetManager(base.ConnectionSupport);
			SqlDatabase sqlDatabase = (SqlDatabase)manager.FindDatabase(base.SchemaExportTemplate.Database, null);
			if (sqlDatabase.Security == null)
			{
				// The security object is created lazily on the first user or role group.
				sqlDatabase.Security = new SqlSecurity(ServiceManager.GetContainer(Constants.SqlProviderId), base.ConnectionSupport, base.ConnectionSupport.ServerInformation);
			}
			// Security is filled before the list may be cleared, so unselected users and roles
			// still populate it; the caller's list is then emptied in place.
			FillSecurity(sqlDatabase.Security, group, objects);
			if (!base.SchemaExportTemplate.ExportAll && !base.SchemaExportTemplate.DatabaseObjects.ContainsKey(group))
			{
				objects.Clear();
			}
		}

		private static void FillSecurity(SqlSecurity security, string group, IList<IDbObject> objects)
		{
			// Any group other than "User" is treated as roles. Existing contents are replaced, not
			// merged, and each element is cast, so a wrong type throws InvalidCastException.
			if (group == "User")
			{
				((CollectionBase)(security.Users)).Clear();
				foreach (SqlUser user in objects)
				{
					security.Users.Add(user);
				}
			}
			else
			{
				((CollectionBase)(security.Roles)).Clear();
				foreach (SqlRole role in objects)
				{
					security.Roles.Add(role);
				}
			}
		}

		public override bool SkipChildrenItem(string group, IDbObject dbObject)
		{
			// A skip decided by the base cannot be overridden here.
			if (base.SkipChildrenItem(group, dbObject))
			{
				return true;
			}
			// An object named explicitly in a partial export is never skipped, even if an
			// exclusion list below would match it.
			if (base.SchemaExportTemplate != null && !base.SchemaExportTemplate.ExportAll && base.SchemaExportTemplate.DatabaseObjects.ContainsKey(dbObject.ObjectType))
			{
				foreach (string item in (IEnumerable<string>)base.SchemaExportTemplate.DatabaseObjects[dbObject.ObjectType])
				{
					string a = item;
					string b = string.Empty;
					if (SqlDbObjectUtils.IsSchemaObject(dbObject.ObjectType))
					{
						// For schema-scoped types an entry like "Sales.Orders" splits into schema
						// Sales and name Orders; any other part count keeps the whole entry as the
						// name with an empty schema.
						string[] array = base.NameConverter.Split(item);
						if (array.Length == 2)
						{
							b = array[0];
							a = array[1];
						}
					}
					// Both the name and the schema must match; e.g. table Orders in schema Sales
					// matches "Sales.Orders" and is kept.
					if (base.NameConverter.Compare(dbObject.Name, a, ValidateOptions.ValidateQuotations | ValidateOptions.ValidateQualifiers | ValidateOptions.ValidateNameLength) == 0 && base.NameConverter.Compare(dbObject.SchemaName, b) == 0)
					{
						return false;
					}
				}
			}
			IList<string> list = null;
			bool flag = false;
			// Each group picks an exclusion list; assemblies use the IsSystem flag instead, and
			// history tables of system-versioned temporal tables are always skipped.
			switch (group)
			{
			case "Schema":
				list = ExcludedSchemas;
				break;
			case "User":
				list = ExcludedUsers;
				break;
			case "DatabaseRole":
			case "ApplicationRole":
				list = ExcludedRoles;
				break;
			case "Assembly":
				flag = true;
				break;
			case "Route":
				list = ExcludedRoutes;
				break;
			case "Login":
				list = ExcludedLogins;
				break;
			case "Table":
				if (((SqlTable)dbObject).TemporalType == VersionedTemporalTableType.HistoryTable)
				{
					return true;
				}
				break;
			}
			if (flag && ((DbObject)(object)dbObject).IsSystem)
			{
				return true;
			}
			// Groups with no list and no system check are never skipped here.
			return list != null && list.Contains(dbObject.Name);
		}

		protected override long AnalyzeRowSize(IList<IDbColumn> columns)
		{
			// Sums fixed byte widths and rebuilds isVarLengthColumn with one entry per column, in
			// column order.
			long num = 0L;
			isVarLengthColumn.Clear();
			for (int i = 0; i < columns.Count; i++)
			{
				SqlColumn sqlColumn = (SqlColumn)columns[i];
				SqlColumnType sqlColumnType = (SqlColumnType)sqlColumn.DataType;
				isVarLengthColumn.Add(false);
				switch ((string)(DbColumnType)sqlColumnType)
				{
				case "bigint":
				case "money":
					num += 8L;
					continue;
				case "smallmoney":
				case "int":
					num += 4L;
					continue;
				case "smallint":
					num += 2L;
					continue;
				case "bit":
				case "tinyint":
					num++;
					continue;
				case "numeric":
				case "decimal":
					// Precision picks the size: e.g. decimal(18,2) has precision 18, fails the
					// first test and adds 9.
					if (sqlColumn.Precision < 10)
					{
						num += 5L;
						continue;
					}
					if (sqlColumn.Precision < 20)
					{
						num += 9L;
						continue;
					}
					if (sqlColumn.Precision < 29)
					{
						num += 13L;
						continue;
					}
					num += 17L;
					continue;
				case "float":
					// Precision below 25 counts 4 bytes, otherwise 8.
					if (sqlColumn.Precision < 25)
					{
						num += 4L;
					}
					else
					{
						num += 8L;
					}
					continue;
				case "real":
					num += 4L;
					continue;
				case "date":
					num += 3L;
					continue;
				case "datetime2":
					// Precision below 3 counts 6, below 6 counts 7, otherwise 8.
					if (sqlColumn.Precision < 3)
					{
						num += 6L;
					}
					else if (sqlColumn.Precision < 6)
					{
						num += 7L;
					}
					else
					{
						num += 8L;
					}
					continue;
				case "datetime":
					num += 8L;
					continue;
				case "time":
					num += 5L;
					continue;
				case "datetimeoffset":
					num += 10L;
					continue;
				case "smalldatetime":
					num += 4L;
					continue;
				case "timestamp":
					num += 8L;
					continue;
				case "uniqueidentifier":
					num += 16L;
					continue;
				case "nchar":
				case "char":
					// Both char and nchar count two bytes per length unit; e.g. columns int,
					// decimal(18,2), nchar(10) give 4 + 9 + 20 = 33.
					num += (long)(((SqlColumnType)sqlColumnType).Length * 2);
					continue;
				case "binary":
					num += ((SqlColumnType)sqlColumnType).Length;
					continue;
				}
				// Any type not listed, such as varchar or xml, adds nothing to the sum and is
				// flagged variable-length for RetrieveProviderSpecificValue.
				isVarLengthColumn[i] = true;
			}
			return num;
		}

		protected override object RetrieveProviderSpecificValue(IDbTable table, IList<IDbColumn> columns, DbDataReader reader, int index)
		{
			// A reader for an index is appended only when the list is still shorter, so the first
			// calls must arrive in ascending index order, one new index at a time, for slot i to
			// hold column i's reader.
			if (retrieveDataMethods.Count <= index)
			{
				IDbColumnType type = columns[index].DataType;
				if (type.Name == "decimal" || type.Name == "numeric")
				{
					// A null entry makes decimal and numeric fall through to
					// GetProviderSpecificValue.
					retrieveDataMethods.Add(null);
				}
				else if ((type.IsNumeric && type.Name != "bit") || type.Name == "sql_variant")
				{
					// Numeric types other than bit, plus sql_variant, are read non-specifically,
					// matching IsColumnValuePreFormatted.
					retrieveDataMethods.Add(base.RetrieveAsNonSpecific);
				}
				else if (type.IsString || type.IsText || type.Name == "xml")
				{
					retrieveDataMethods.Add(RetrieveAsString);
				}
				else if (type.IsBinary || ((SqlColumnType)(object)type).IsSpatial || ((SqlColumnType)(object)type).IsClr)
				{
					retrieveDataMethods.Add(base.RetrieveAsBytes);
				}
				else
				{
					// Every other type, bit included, uses the provider-specific value.
					retrieveDataMethods.Add(null);
				}
			}
			if (reader.IsDBNull(index))
			{
				// A null in a variable-length column adds 4 to currentBufferSize; nulls in
				// fixed-width columns add nothing, since AnalyzeRowSize already counted them.
				if (isVarLengthColumn[index])
				{
					currentBufferSize += 4L;
				}
				return DBNull.Value;
			}
			if (retrieveDataMethods[index] != null)
			{
				return retrieveDataMethods[index](reader, index);
			}
			return reader.GetProviderSpecificValue(index);
		}

		protected override bool IsColumnValuePreFormatted(IDbColumn column)
		{
			if (column.DataType.IsNumeric)
			{
				// Numbers other than bit are treated as already formatted, matching the
				// non-specific reader chosen for them.
				return column.DataType.Name != "bit";
			}
			return false;
		}

		protected override bool IncludeColumnInSchemaExportTableData(IDbColumn column)
		{
			SqlColumn sqlColumn = (SqlColumn)column;
			// Virtual, computed, XML column-set and temporal period columns are left out of the
			// data; every other column goes to the base decision.
			if (!sqlColumn.IsVirtual && !column.IsComputed && !sqlColumn.IsXmlColumnSet && !sqlColumn.IsTemporalDateTime)
			{
				return base.IncludeColumnInSchemaExportTableData(column);
			}
			return false;
		}

		protected override object[] GetCriteria(string objectType, IList<string> names)
		{
			if (!SqlDbObjectUtils.IsSchemaObject(objectType))
			{
				return base.GetCriteria(objectType, names);
			}
			// Schema-scoped types are looked up by sample objects carrying schema and name instead
			// of the base criteria.
			object[] criteria = CreateSampleObjectList(names);

			return criteria;
		}

		private IDbObject[] CreateSampleObjectList(IList<string> names)
		{
			// Used for any name without a schema part.
			string defaultSchema = (string)((IPropertyProvider)(base.ConnectionSupport.ServerInformation)).GetProperty("DefaultSchema");

			// ToArray evaluates the projection at once, so each name is converted exactly once.
			IDbObject[] sampleObjects = names.Select(StrToSampleObject).ToArray();

			return sampleObjects;

			SampleObject StrToSampleObject(string name)
			{
				// "Sales.Orders" gives schema Sales and name Orders; "Orders" gives the default
				// schema; a three-part name keeps its last part as the name and falls back to the
				// default schema.
				string[] array = NameConverter.Split(name);
				return new SampleObject
				{
					Name = array.Last(),
					SchemaName = ((array.Length == 2) ? array[0] : defaultSchema),
					ObjectId = -1L
				};
			}
		}

		protected override void PostSchemaExport()
		{
			base.PostSchemaExport();
			// Closes the NOEXEC guard opened in WriteSessionParameters, unless the output is a
			// pure script.
			if (base.SchemaExportTemplate.Options.GetValue<bool>("ScriptUseDatabase") && ((IOptionGroup)(base.ComparisonOptions)).GetValue<bool>("IncludeSetNoExec") && !((IOptionGroup)(base.ComparisonOptions)).GetValue<bool>("PureScript"))
			{
				base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
				base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
				base.WriteSchemaExportBuffer("SET NOEXEC OFF", required: false);
				base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
				base.WriteSchemaExportBuffer("GO", required: false);
			}
		}

		protected override string GetObjectFullName(IDbObject dbObject)
		{
			// Without UseSubSchemaNamePrefix only the object name is validated; otherwise a
			// trimmed schema.name is built.
			if (!base.SchemaExportTemplate.Options.GetValue<bool>("UseSubSchemaNamePrefix"))
			{
				return base.NameConverter.Validate(dbObject.Name, ValidateOptions.ValidateQuotations | ValidateOptions.ValidateQualifiers | ValidateOptions.ValidateNameLength, null);
			}
			return base.NameConverter.Build(SchemaObjectNameFormat.ValidateAndTrim, dbObject.SchemaName, dbObject.Name);
		}

		protected override void PrepareDmlColumnInfos(IList<IDbColumn> columns)
		{
			base.PrepareDmlColumnInfos(columns);
			for (int i = 0; i < columns.Count; i++)
			{
				SqlColumnType sqlColumnType = (SqlColumnType)columns[i].DataType;
				// Runs after the base prepare; entry i of CurrentDmlColumnInfos must belong to
				// column i, and CLR types get the "udt" conversion.
				if (sqlColumnType.IsClr)
				{
					base.CurrentDmlColumnInfos[i].ConvertType = "udt";
				}
			}
		}

		protected override void SchemaExportTablesData(IList<IDbTable> tables)
		{
			IIocContainer container = ServiceManager.Container[Constants.SqlProviderId];
			IEnableKeyRoutine keyRoutine = container.Resolve<IEnableKeyRoutine>();
			bool foreignKeysDisabled = false;
			bool keysDropped = false;
			// Foreign keys are disabled first and keys dropped second; each flag records whether
			// any statements were actually emitted.
			if (keyRoutine != null && SytaTorUtils.GetOptionValue<bool>(base.SchemaExportTemplate.Options, "DisableForeignKeys", false))
			{
				foreignKeysDisabled = ToggleForeignKeys(keyRoutine, tables, false);
			}
			if (keyRoutine != null && SytaTorUtils.GetOptionValue<bool>(base.SchemaExportTemplate.Options, "DropKeys", false))
			{
				keysDropped = ToggleKeys(keyRoutine, tables, false);
			}
			base.SchemaExportTablesData(tables);
			// Restores happen in reverse order, keys before foreign keys, and only for steps that
			// emitted statements.
			if (keysDropped)
			{
				ToggleKeys(keyRoutine, tables, true);
			}
			if (foreignKeysDisabled)
			{
				ToggleForeignKeys(keyRoutine, tables, true);
			}
		}

		private bool ToggleForeignKeys(IEnableKeyRoutine keyRoutine, IList<IDbTable> tables, bool enable)
		{
			IServerInformation serverInformation = base.ConnectionSupport.ServerInformation;
			// errorMessage is used as a format string with the table name when a comment header is
			// written for each table.
			IDictionary<IDbTable, IList<string>> dictionary = keyRoutine.EnableForeignKeys(null, tables, enable, base.SchemaExportTemplate.Options, serverInformation, out var errorMessage);
			if (dictionary != null)
			{
				foreach (KeyValuePair<IDbTable, IList<string>> item in dictionary)
				{
					base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
					base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
					if (base.SchemaExportTemplate.Options.GetValue<bool>("GenerateComments") && !string.IsNullOrEmpty(errorMessage))
					{
						base.WriteSchemaExportBuffer("-- " + string.Format(CultureInfo.CurrentCulture, errorMessage, item.Key.Name), required: false);
					}
					foreach (string statement in item.Value)
					{
						base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
						// Only the statements are marked required; blank lines and comments are
						// not.
						base.WriteSchemaExportBuffer(statement, required: true);
					}
				}
			}
			if (dictionary != null)
			{
				// True only if at least one table produced statements.
				return dictionary.Count > 0;
			}
			return false;
		}

		private bool ToggleKeys(IEnableKeyRoutine keyRoutine, IList<IDbTable> tables, bool enable)
		{
			// Each table gets an empty column list; a table listed twice makes Dictionary.Add
			// throw.
			IDictionary<IDbTable, IList<IDbColumn>> dictionary = new Dictionary<IDbTable, IList<IDbColumn>>();
			foreach (IDbTable table in tables)
			{
				dictionary.Add(table, new List<IDbColumn>());
			}
			IDictionary<IDbTable, IList<string>> statements = keyRoutine.EnableKeys(dictionary, enable, base.ComparisonOptions);
			if (statements != null)
			{
				foreach (KeyValuePair<IDbTable, IList<string>> item in statements)
				{
					base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
					base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
					if (base.SchemaExportTemplate.Options.GetValue<bool>("GenerateComments"))
					{
						// The header text depends on direction: creating indexes when enabling,
						// dropping them otherwise.
						base.WriteSchemaExportBuffer("-- " + string.Format(CultureInfo.CurrentCulture, enable ? CompareSR.ScriptCreatingIndexes : CompareSR.ScriptDroppingIndexes, item.Key.Name), required: false);
					}
					foreach (string statement in item.Value)
					{
						base.WriteSchemaExportBuffer(Environment.NewLine, required: false);
						base.WriteSchemaExportBuffer(statement, required: true);
					}
				}
			}
			if (statements != null)
			{
				return statements.Count > 0;
			}
			return false;
		}
	}
}
