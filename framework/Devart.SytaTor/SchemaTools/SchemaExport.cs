using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Interfaces.SchemaTools;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The generate-scripts engine. Export reads the objects of the template's database (describe,
	/// group by group), writes the session settings, the CREATE script of each object that is
	/// not skipped, in dependency order, and the rows of the tables as INSERT statements; a
	/// provider's export gives the rules of its server through the virtual members.
	/// </summary>
	public abstract class SchemaExport : ISchemaExport
	{
		/// <summary>
		/// The size of the script text (and of the rows read, by currentBufferSize) after which
		/// the buffer goes to the output, or a batch of INSERT statements is ended with GO.
		/// </summary>
		private const long BufferLimit = 1024 * 1024;

		/// <summary>
		/// Per column of the table whose data is read: true when the column's size is not fixed
		/// (set by AnalyzeRowSize).
		/// </summary>
		protected readonly List<bool> isVarLengthColumn = new List<bool>();

		/// <summary>
		/// Per column of the table whose data is read: how its value is read (null: the
		/// provider-specific value).
		/// </summary>
		protected readonly List<Func<DbDataReader, int, object>> retrieveDataMethods = new List<Func<DbDataReader, int, object>>();

		/// <summary>
		/// The bytes of the rows read since the last batch of INSERT statements ended.
		/// </summary>
		protected long currentBufferSize;

		private readonly StringBuilder buffer = new StringBuilder();
		private readonly List<string> describedGroups = new List<string>();
		private readonly Dictionary<string, IList<IDbObject>> describedObjects = new Dictionary<string, IList<IDbObject>>(StringComparer.Ordinal);
		private readonly Dictionary<IDbTable, IList<IDbColumn>> tableColumns = new Dictionary<IDbTable, IList<IDbColumn>>();
		private readonly List<DmlColumnInfo> currentDmlColumnInfos = new List<DmlColumnInfo>();
		private IDbConnectionExtension connection;
		private TextWriter output;

		/// <summary>
		/// The provider whose container (ServiceManager.GetContainer) gives the export's services.
		/// </summary>
		protected abstract Guid ProviderId { get; }

		/// <summary>
		/// True: the rows of the tables follow the scripts of all objects; false: they follow the
		/// tables, before the other objects.
		/// </summary>
		protected virtual bool CreateForeignKeysAfterDml
		{
			get { return false; }
		}

		/// <summary>
		/// True: the INSERT statements run in one transaction that the script begins and
		/// commits (the ExecuteAsSingleTransaction comparison option).
		/// </summary>
		protected virtual bool ScriptBuilderControlsTransaction
		{
			get { return SytaTorUtils.GetOptionValue<bool>(ComparisonOptions, "ExecuteAsSingleTransaction", false); }
		}

		/// <summary>
		/// Whether the DML triggers of the tables are read and scripted.
		/// </summary>
		protected virtual bool NeedDescribeTriggers
		{
			get { return SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludeDMLTriggers", true); }
		}

		protected IIocContainer Container { get; private set; }

		protected IDataConnectionSupport ConnectionSupport { get; private set; }

		protected ISchemaExportTemplate SchemaExportTemplate { get; private set; }

		/// <summary>
		/// The options of the scripts, made from the template's options by InitializeSchemaExport.
		/// </summary>
		protected ISchemaComparisonOptions ComparisonOptions { get; private set; }

		protected ISchemaObjectNameConverter NameConverter { get; private set; }

		/// <summary>
		/// The command on the export's connection (in the template's database), between
		/// InitializeConnection and ReleaseConnection.
		/// </summary>
		protected IDbCommand Command { get; private set; }

		protected ScriptBuilderOutput ScriptBuilderOutput { get; private set; }

		/// <summary>
		/// The columns of the table whose data is written, as PrepareDmlColumnInfos set them.
		/// </summary>
		protected IList<DmlColumnInfo> CurrentDmlColumnInfos
		{
			get { return currentDmlColumnInfos; }
		}

		public void Export(IDataConnectionSupport connectionSupport, ISchemaExportTemplate template, TextWriter writer)
		{
			if (connectionSupport == null)
			{
				throw new ArgumentNullException("connectionSupport");
			}
			if (template == null)
			{
				throw new ArgumentNullException("template");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			ConnectionSupport = connectionSupport;
			SchemaExportTemplate = template;
			output = writer;
			Container = ServiceManager.GetContainer(ProviderId);
			NameConverter = Container.Resolve<ISchemaObjectNameConverter>();
			ScriptBuilderOutput = new ScriptBuilderOutput(WriteSchemaExportBuffer);
			if (!connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}
			InitializeSchemaExport();
			InitializeConnection();
			try
			{
				if (SytaTorUtils.GetOptionValue<bool>(template.Options, "GenerateScriptHeader", true))
				{
					WriteSchemaExportBuffer(SytaTorUtils.GenerateScriptHeader(connectionSupport, false, template.Database), false);
					WriteSchemaExportBuffer(Environment.NewLine, false);
				}
				WriteSessionParameters();
				Describe();
				WriteObjects();
				PostSchemaExport();
			}
			finally
			{
				ReleaseConnection();
			}
			output.Write(buffer.ToString());
			buffer.Length = 0;
			output.Flush();
		}

		/// <summary>
		/// Makes the comparison options from the template's options and clears what an earlier
		/// export left.
		/// </summary>
		protected virtual void InitializeSchemaExport()
		{
			SchemaExportOptionGroup options = SchemaExportTemplate.Options as SchemaExportOptionGroup;
			if (options != null)
			{
				ComparisonOptions = options.CreateComparisonOptions();
			}
			else
			{
				ComparisonOptions = Container.Resolve<ISchemaComparisonOptions>();
				ComparisonOptions.SetDefaults();
			}
			buffer.Length = 0;
			currentBufferSize = 0;
			describedGroups.Clear();
			describedObjects.Clear();
			tableColumns.Clear();
		}

		/// <summary>
		/// Takes a connection of the connection support, in the template's database, and its
		/// command.
		/// </summary>
		protected virtual void InitializeConnection()
		{
			connection = ConnectionSupport.LockConnection(new LockConnectionContext().SetDatabase(SchemaExportTemplate.Database, ConnectionSupport));
			Command = connection.CreateCommand();
		}

		/// <summary>
		/// Gives the connection back to the connection support.
		/// </summary>
		protected virtual void ReleaseConnection()
		{
			if (Command != null)
			{
				Command.Dispose();
				Command = null;
			}
			if (connection != null)
			{
				ConnectionSupport.UnlockConnection(connection);
				connection = null;
			}
		}

		/// <summary>
		/// Writes what the script's session needs before the objects (settings, database).
		/// </summary>
		protected abstract void WriteSessionParameters();

		/// <summary>
		/// Ends the script after the objects and data.
		/// </summary>
		protected virtual void PostSchemaExport()
		{
			WriteSchemaExportBuffer(Environment.NewLine, required: false);
		}

		/// <summary>
		/// The object groups the export reads (taskType GroupDescription) in the order their
		/// scripts are written.
		/// </summary>
		protected virtual IList<string> GetSchemaInfoGroups(IDbObject dbObject, SubTaskTypes taskType)
		{
			List<string> groups = new List<string> { SchemaObjectTypes.Table, SchemaObjectTypes.View, SchemaObjectTypes.Function, SchemaObjectTypes.Procedure };
			if (NeedDescribeTriggers)
			{
				groups.Add(SchemaObjectTypes.Trigger);
			}
			return groups;
		}

		/// <summary>
		/// True for an object of the group that is not scripted: a system object.
		/// </summary>
		public virtual bool SkipChildrenItem(string group, IDbObject dbObject)
		{
			return dbObject == null || dbObject.IsSystem;
		}

		/// <summary>
		/// The criteria the objects of the type are chosen by: the names the template gives.
		/// </summary>
		protected virtual object[] GetCriteria(string objectType, IList<string> names)
		{
			return names.Cast<object>().ToArray();
		}

		/// <summary>
		/// Called with the objects of each group read (the list may be changed).
		/// </summary>
		protected virtual void OnGroupDescribeCompleted(string group, IList<IDbObject> objects)
		{
		}

		/// <summary>
		/// Called once every group is read.
		/// </summary>
		protected virtual void OnDescribeCompleted()
		{
		}

		/// <summary>
		/// Writes the scripts of server-level objects (objects, when generateScript and the
		/// export is a single script) through the comparison service, as new objects.
		/// </summary>
		protected virtual void SchemaExportServerScopeObjects(TextWriter writer, SubTaskTypes taskType, IComparisonService comparisonService, IDbObject dbObject, List<IDbObject> objects, bool generateScript, IComparisonServiceParameters parameters)
		{
			if (generateScript && objects.Count != 0 && SchemaExportTemplate.Mode == SchemaExportMode.Single)
			{
				parameters.Source = objects;
				parameters.Target = null;
				comparisonService.WriteAlterScript(writer, parameters);
			}
		}

		/// <summary>
		/// The object's name as the comments of the script give it: [schema].[name].
		/// </summary>
		protected virtual string GetObjectFullName(IDbObject dbObject)
		{
			return NameConverter.Build(SchemaObjectNameFormat.SchemaAndName, dbObject.SchemaName, dbObject.Name);
		}

		/// <summary>
		/// Writes the comment before the rows of a table.
		/// </summary>
		protected virtual void CommentTableData(string tableName)
		{
			if (SytaTorUtils.GetOptionValue<bool>(ComparisonOptions, "ExcludeComments", false))
			{
				return;
			}
			WriteSchemaExportBuffer(Environment.NewLine, required: false);
			WriteSchemaExportBuffer(Environment.NewLine, required: false);
			WriteSchemaExportBuffer("--" + Environment.NewLine + "-- " + string.Format(CultureInfo.CurrentCulture, SR.DumpingTableData, tableName) + Environment.NewLine + "--", required: false);
		}

		/// <summary>
		/// Writes the rows of the tables as INSERT statements (in one transaction when
		/// ScriptBuilderControlsTransaction).
		/// </summary>
		protected virtual void SchemaExportTablesData(IList<IDbTable> tables)
		{
			bool transaction = ScriptBuilderControlsTransaction;
			if (transaction)
			{
				WriteSchemaExportBuffer(Environment.NewLine + Environment.NewLine + "SET XACT_ABORT ON" + Environment.NewLine + "GO" + Environment.NewLine + "BEGIN TRANSACTION" + Environment.NewLine + "GO", required: true);
			}
			foreach (IDbTable table in tables)
			{
				SchemaExportTableData(table);
			}
			if (transaction)
			{
				WriteSchemaExportBuffer(Environment.NewLine + Environment.NewLine + "COMMIT TRANSACTION" + Environment.NewLine + "GO", required: true);
			}
		}

		/// <summary>
		/// False for a column whose values the server makes (rowversion): it is left out of the
		/// INSERT statements.
		/// </summary>
		protected virtual bool IncludeColumnInSchemaExportTableData(IDbColumn column)
		{
			string type = column.DataType == null ? null : column.DataType.Name;
			return type != "timestamp" && type != "rowversion";
		}

		/// <summary>
		/// Sets CurrentDmlColumnInfos to the columns of the table whose data is written.
		/// </summary>
		protected virtual void PrepareDmlColumnInfos(IList<IDbColumn> columns)
		{
			currentDmlColumnInfos.Clear();
			currentDmlColumnInfos.AddRange(columns.Select(c => new DmlColumnInfo(c)));
		}

		/// <summary>
		/// The fixed bytes of a row of the columns; isVarLengthColumn gets the columns whose size
		/// is not fixed (here every column).
		/// </summary>
		protected virtual long AnalyzeRowSize(IList<IDbColumn> columns)
		{
			isVarLengthColumn.Clear();
			isVarLengthColumn.AddRange(columns.Select(c => true));
			return 0L;
		}

		/// <summary>
		/// The value of the column at index in the reader's row (DBNull for a null).
		/// </summary>
		protected virtual object RetrieveProviderSpecificValue(IDbTable table, IList<IDbColumn> columns, DbDataReader reader, int index)
		{
			return reader.IsDBNull(index) ? DBNull.Value : reader.GetValue(index);
		}

		/// <summary>
		/// True for a column whose values are written as their text (numbers), not as literals.
		/// </summary>
		protected virtual bool IsColumnValuePreFormatted(IDbColumn column)
		{
			return false;
		}

		/// <summary>
		/// The value as the .NET type gives it.
		/// </summary>
		protected object RetrieveAsNonSpecific(DbDataReader reader, int index)
		{
			object value = reader.GetValue(index);
			currentBufferSize += 8L;
			return value;
		}

		/// <summary>
		/// The value as text.
		/// </summary>
		protected object RetrieveAsString(DbDataReader reader, int index)
		{
			string value = Convert.ToString(reader.GetValue(index), CultureInfo.InvariantCulture);
			currentBufferSize += value.Length * 2L;
			return value;
		}

		/// <summary>
		/// The value as bytes.
		/// </summary>
		protected object RetrieveAsBytes(DbDataReader reader, int index)
		{
			object value = reader.GetValue(index);
			byte[] bytes = value as byte[];
			if (bytes == null)
			{
				SqlBinary binary = value is SqlBinary ? (SqlBinary)value : SqlBinary.Null;
				bytes = binary.IsNull ? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)) : binary.Value;
			}
			currentBufferSize += bytes.Length;
			return bytes;
		}

		/// <summary>
		/// Adds the text to the script; a statement (required) sends the buffer to the output
		/// once it holds more than BufferLimit characters, so the output is never cut inside
		/// layout or comments.
		/// </summary>
		protected void WriteSchemaExportBuffer(string text, bool required)
		{
			buffer.Append(text);
			if (required && buffer.Length > BufferLimit && output != null)
			{
				output.Write(buffer.ToString());
				buffer.Length = 0;
			}
		}

		private void Describe()
		{
			IList<string> groups = GetSchemaInfoGroups(null, SubTaskTypes.GroupDescription);
			List<IDbObject> all = ReadObjects();
			foreach (string group in groups)
			{
				List<IDbObject> objects = all.Where(o => o.ObjectType == group && !SkipChildrenItem(group, o)).ToList();
				if (!SchemaExportTemplate.ExportAll)
				{
					IList<string> names;
					if (SchemaExportTemplate.DatabaseObjects.TryGetValue(group, out names) && names != null)
					{
						object[] criteria = GetCriteria(group, names);
						objects = objects.Where(o => criteria.Any(c => Matches(o, c))).ToList();
					}
					else
					{
						objects.Clear();
					}
				}
				OnGroupDescribeCompleted(group, objects);
				describedGroups.Add(group);
				describedObjects[group] = objects;
			}
			OnDescribeCompleted();
		}

		private bool Matches(IDbObject dbObject, object criterion)
		{
			IDbObject sample = criterion as IDbObject;
			if (sample != null)
			{
				return NameConverter.Compare(dbObject.Name, sample.Name) == 0 && (string.IsNullOrEmpty(sample.SchemaName) || NameConverter.Compare(dbObject.SchemaName, sample.SchemaName) == 0);
			}
			string name = Convert.ToString(criterion, CultureInfo.InvariantCulture);
			string[] parts = NameConverter.Split(name);
			if (parts.Length == 0)
			{
				return false;
			}
			return NameConverter.Compare(dbObject.Name, parts[parts.Length - 1]) == 0 && (parts.Length < 2 || NameConverter.Compare(dbObject.SchemaName, parts[parts.Length - 2]) == 0);
		}

		/// <summary>
		/// The objects of the database with their scripts; the tables with their columns and keys.
		/// </summary>
		private List<IDbObject> ReadObjects()
		{
			string database = SchemaExportTemplate.Database;
			IList<SchemaObject> objects = new SqlDatabaseMetadataProvider(database, ConnectionSupport).GetObjects();
			Dictionary<int, SqlTable> tables = new Dictionary<int, SqlTable>();
			List<IDbObject> result = new List<IDbObject>();
			foreach (SchemaObject schemaObject in objects)
			{
				if (schemaObject.ObjectType != SchemaObjectTypes.Table)
				{
					result.Add(schemaObject);
					continue;
				}
				SqlTable table = (SqlTable)schemaObject;
				tables[table.ObjectId] = table;
				tableColumns[table] = table.Columns;
				result.Add(table);
			}
			if (tables.Count == 0)
			{
				return result;
			}
			QueryHelper.ExecuteReader(ConnectionSupport, SqlDatabaseMetadataProvider.KeysQuery, null, reader =>
			{
				while (reader.Read())
				{
					SqlTable table;
					if (!tables.TryGetValue(Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture), out table))
					{
						continue;
					}
					string name = Convert.ToString(reader.GetValue(1), CultureInfo.InvariantCulture);
					string column = NameConverter.Build(SchemaObjectNameFormat.SchemaAndName, Convert.ToString(reader.GetValue(3), CultureInfo.InvariantCulture));
					int index = -1;
					for (int i = 0; i < table.KeyConstraints.Count; i++)
					{
						if (table.KeyConstraints[i].Key == name)
						{
							index = i;
						}
					}
					if (index < 0)
					{
						string kind = Convert.ToString(reader.GetValue(2), CultureInfo.InvariantCulture).Trim().ToUpperInvariant() == "PK" ? "PRIMARY KEY" : "UNIQUE";
						table.KeyConstraints.Add(new KeyValuePair<string, string>(name, kind + " (" + column + ")"));
					}
					else
					{
						string definition = table.KeyConstraints[index].Value;
						table.KeyConstraints[index] = new KeyValuePair<string, string>(name, definition.Substring(0, definition.Length - 1) + ", " + column + ")");
					}
				}
			}, database);
			return result;
		}

		private void WriteObjects()
		{
			List<SchemaObject> ordered = SchemaSynchronization.InDependencyOrder(describedGroups.SelectMany(g => describedObjects[g]).OfType<SchemaObject>().ToList());
			List<IDbObject> serverObjects = describedGroups.SelectMany(g => describedObjects[g]).Where(o => !(o is SchemaObject)).ToList();
			if (serverObjects.Count != 0 && Container.IsRegistered<IComparisonService>())
			{
				using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
				{
					SchemaExportServerScopeObjects(writer, SubTaskTypes.ScriptGeneration, Container.Resolve<IComparisonService>(), null, serverObjects, true, new ComparisonServiceParameters { Options = ComparisonOptions });
					if (writer.GetStringBuilder().Length != 0)
					{
						ScriptBuilderOutput.BuildNewLine();
						ScriptBuilderOutput.ProcessCustomStatement(writer.ToString(), 0);
					}
				}
			}
			List<IDbTable> tables = ordered.OfType<IDbTable>().ToList();
			bool dataAfterObjects = CreateForeignKeysAfterDml;
			foreach (IDbObject dbObject in ordered.Where(o => o is IDbTable))
			{
				WriteObjectScript(dbObject);
			}
			if (!dataAfterObjects && SchemaExportTemplate.IncludeData && tables.Count != 0)
			{
				SchemaExportTablesData(tables);
			}
			foreach (IDbObject dbObject in ordered.Where(o => !(o is IDbTable)))
			{
				WriteObjectScript(dbObject);
			}
			if (dataAfterObjects && SchemaExportTemplate.IncludeData && tables.Count != 0)
			{
				SchemaExportTablesData(tables);
			}
		}

		private void WriteObjectScript(IDbObject dbObject)
		{
			string script = ((SchemaObject)dbObject).Ddl;
			if (string.IsNullOrEmpty(script))
			{
				return;
			}
			ScriptBuilderOutput.BuildNewLine();
			if (!SytaTorUtils.GetOptionValue<bool>(ComparisonOptions, "ExcludeComments", false))
			{
				WriteSchemaExportBuffer("--" + Environment.NewLine + "-- Create " + SytaTorUtils.GetStringResourceByType(dbObject.ObjectType, false).ToLowerInvariant() + " " + GetObjectFullName(dbObject) + Environment.NewLine + "--" + Environment.NewLine, required: false);
			}
			ScriptBuilderOutput.ProcessCustomStatement(script.Trim(), 0);
		}

		private void SchemaExportTableData(IDbTable table)
		{
			IList<IDbColumn> allColumns;
			if (!tableColumns.TryGetValue(table, out allColumns))
			{
				return;
			}
			List<IDbColumn> columns = allColumns.Where(IncludeColumnInSchemaExportTableData).ToList();
			if (columns.Count == 0)
			{
				return;
			}
			string tableName = NameConverter.Build(SchemaObjectNameFormat.SchemaAndName, ((IDbObject)table).SchemaName, ((IDbObject)table).Name);
			CommentTableData(GetObjectFullName((IDbObject)table));
			PrepareDmlColumnInfos(columns);
			long rowSize = AnalyzeRowSize(columns);
			retrieveDataMethods.Clear();
			currentBufferSize = 0;
			string columnList = string.Join(", ", columns.Select(c => NameConverter.Build(SchemaObjectNameFormat.SchemaAndName, c.Name)));
			bool includeColumnNames = SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludeColumnNames", true);
			bool identity = columns.OfType<SqlColumn>().Any(c => c.IsIdentity);
			if (identity)
			{
				WriteSchemaExportBuffer(Environment.NewLine, required: false);
				WriteSchemaExportBuffer("SET IDENTITY_INSERT " + tableName + " ON", required: true);
			}
			Command.CommandText = "SELECT " + columnList + " FROM " + tableName;
			using (DbDataReader reader = (DbDataReader)Command.ExecuteReader())
			{
				while (reader.Read())
				{
					StringBuilder values = new StringBuilder();
					for (int i = 0; i < columns.Count; i++)
					{
						if (i > 0)
						{
							values.Append(", ");
						}
						values.Append(FormatValue(currentDmlColumnInfos[i], RetrieveProviderSpecificValue(table, columns, reader, i)));
					}
					currentBufferSize += rowSize;
					WriteSchemaExportBuffer(Environment.NewLine, required: false);
					WriteSchemaExportBuffer("INSERT " + tableName + (includeColumnNames ? "(" + columnList + ")" : string.Empty) + " VALUES (" + values + ")", required: true);
					if (currentBufferSize > BufferLimit)
					{
						WriteSchemaExportBuffer(Environment.NewLine + "GO", required: true);
						currentBufferSize = 0;
					}
				}
			}
			if (identity)
			{
				WriteSchemaExportBuffer(Environment.NewLine, required: false);
				WriteSchemaExportBuffer("SET IDENTITY_INSERT " + tableName + " OFF", required: true);
			}
			WriteSchemaExportBuffer(Environment.NewLine + "GO", required: true);
		}

		private string FormatValue(DmlColumnInfo info, object value)
		{
			INullable nullable = value as INullable;
			if (value == null || value is DBNull || (nullable != null && nullable.IsNull))
			{
				return "NULL";
			}
			if (value is SqlBinary)
			{
				value = ((SqlBinary)value).Value;
			}
			else if (value is SqlDateTime)
			{
				value = ((SqlDateTime)value).Value;
			}
			else if (value is SqlGuid)
			{
				value = ((SqlGuid)value).Value;
			}
			else if (value is SqlBoolean)
			{
				value = ((SqlBoolean)value).Value;
			}
			else if (value is SqlString)
			{
				value = ((SqlString)value).Value;
			}
			byte[] bytes = value as byte[];
			if (bytes != null || info.ConvertType == "udt")
			{
				if (bytes == null)
				{
					bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
				}
				return "0x" + string.Concat(bytes.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
			}
			if (IsColumnValuePreFormatted(info.Column))
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if (value is bool)
			{
				return (bool)value ? "1" : "0";
			}
			string text;
			if (value is DateTime)
			{
				text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			}
			else if (value is DateTimeOffset)
			{
				text = ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz", CultureInfo.InvariantCulture);
			}
			else
			{
				text = Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			string type = info.Column.DataType == null ? string.Empty : info.Column.DataType.Name;
			bool unicode = type == "nchar" || type == "nvarchar" || type == "ntext" || type == "xml" || type == "sql_variant";
			return (unicode ? "N'" : "'") + text.Replace("'", "''") + "'";
		}
	}
}
