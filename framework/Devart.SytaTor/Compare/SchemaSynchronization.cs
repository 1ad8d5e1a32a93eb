using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Devart.Shell;
using Devart.SytaTor.Data;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a schema comparison: the script that makes the changed side (the
	/// target, or the source when SourceToTargetDirection is false) like the other. The script is
	/// the header (GenerateScriptHeader), USE of the changed database, the before script, the DROPs
	/// of the objects only the changed side holds (dependants first; before them the constraints the
	/// changed tables drop, and first the foreign keys of any table on an altered column, added
	/// again after the changes), the changes (a table altered in place, one ALTER TABLE a batch
	/// (SchemaDdl.AlterTable); DROP and CREATE for a module with
	/// DropCreateOnly, else ALTER, or CREATE OR ALTER with UseCreateOrAlter) and CREATEs in
	/// dependency order, then the after script; each in its own GO batch, and the changes as the
	/// options of JoinScript say.
	/// </summary>
	public class SchemaSynchronization : ISynchronizationRoutine
	{
		private static readonly Regex GoLine = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

		public SchemaSynchronization()
		{
			SourceToTargetDirection = true;
		}

		public IMetadataProvider SourceProvider { get; set; }

		public IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// True when the target is changed to match the source; false for the other direction.
		/// </summary>
		public bool SourceToTargetDirection { get; set; }

		/// <summary>
		/// The synchronization options.
		/// </summary>
		public Devart.Shell.IOptionGroup Options { get; set; }

		/// <summary>
		/// The pairs to synchronize (those with Include set are scripted).
		/// </summary>
		public IList<SchemaComparisonObject> Objects { get; set; }

		/// <summary>
		/// The pairs (Objects), as the result control names them.
		/// </summary>
		public IList<SchemaComparisonObject> ComparisonObjects
		{
			get { return Objects; }
		}

		/// <summary>
		/// The warnings of the script: a table that is dropped loses its rows.
		/// </summary>
		public ICollection<WarningInfo> GetWarningList(TypesCompatibility typesCompatibility)
		{
			List<WarningInfo> warnings = new List<WarningInfo>();
			if (Objects == null)
			{
				return warnings;
			}
			foreach (SchemaComparisonObject pair in Objects)
			{
				SchemaObject dropped = SourceToTargetDirection ? pair.Target : pair.Source;
				SchemaObject kept = SourceToTargetDirection ? pair.Source : pair.Target;
				if (pair.Include && dropped != null && kept == null && dropped.ObjectType == SchemaObjectTypes.Table)
				{
					warnings.Add(new WarningInfo(Devart.Shell.ErrorCategory.Warning, "The table " + dropped.FullName + " is dropped with its rows."));
				}
			}
			return warnings;
		}

		/// <summary>
		/// Run first, after USE; empty or null: none.
		/// </summary>
		public string BeforeScript { get; set; }

		/// <summary>
		/// Run last; empty or null: none.
		/// </summary>
		public string AfterScript { get; set; }

		/// <summary>
		/// The side the script changes.
		/// </summary>
		public IMetadataProvider ChangedProvider
		{
			get { return SourceToTargetDirection ? TargetProvider : SourceProvider; }
		}

		public string GetScript()
		{
			List<string> batches = new List<string>();
			List<SchemaObject> drops = new List<SchemaObject>();
			List<KeyValuePair<SchemaObject, SchemaObject>> changes = new List<KeyValuePair<SchemaObject, SchemaObject>>();
			Dictionary<SchemaObject, string> schemas = new Dictionary<SchemaObject, string>();
			foreach (SchemaComparisonObject pair in Objects ?? new List<SchemaComparisonObject>())
			{
				if (!pair.Include || pair.State == ComparisonState.Equal)
				{
					continue;
				}
				SchemaObject wanted = SourceToTargetDirection ? pair.Source : pair.Target;
				SchemaObject existing = SourceToTargetDirection ? pair.Target : pair.Source;
				if (wanted == null)
				{
					drops.Add(existing);
				}
				else
				{
					SqlSchemaComparisonObject mapped = pair as SqlSchemaComparisonObject;
					schemas[wanted] = existing != null ? existing.SchemaName : SourceToTargetDirection && mapped != null && mapped.SchemaMapping != null ? mapped.SchemaMapping.TargetSchema : wanted.SchemaName;
					changes.Add(new KeyValuePair<SchemaObject, SchemaObject>(wanted, existing));
				}
			}
			List<SchemaObject> dropOrder = Order(drops);
			dropOrder.Reverse();
			foreach (SchemaObject existing in dropOrder)
			{
				batches.Add(existing.GetDropText());
			}
			Dictionary<SchemaObject, SchemaObject> originals = new Dictionary<SchemaObject, SchemaObject>();
			List<SchemaObject> wantedObjects = new List<SchemaObject>();
			foreach (KeyValuePair<SchemaObject, SchemaObject> change in changes)
			{
				originals[change.Key] = change.Value;
				wantedObjects.Add(change.Key);
			}
			int constraintDrops = 0;
			bool dropCreate = SytaTorUtils.GetOptionValue(Options, "DropCreateOnly", false);
			bool createOrAlter = SytaTorUtils.GetOptionValue(Options, "UseCreateOrAlter", false);
			foreach (SchemaObject source in Order(wantedObjects))
			{
				SchemaObject existing = originals[source];
				// The script names the changed side's schemas for the mapped ones (the comparison's MappedDdl).
				SchemaObject wanted = new SchemaObject(source.ObjectType, schemas[source], source.Name, SchemaComparison.MappedDdl(source, schemas[source]), source.ConnectionSupport);
				if (existing != null && wanted.ObjectType == SchemaObjectTypes.Table)
				{
					// A constraint is dropped before the DROPs: it may reference a table they drop.
					foreach (string statement in SchemaDdl.AlterTable(existing.QuotedName, existing.Ddl, wanted.Ddl))
					{
						batches.Insert(statement.StartsWith("ALTER TABLE " + existing.QuotedName + " DROP CONSTRAINT ", StringComparison.Ordinal) ? constraintDrops++ : batches.Count, statement);
					}
				}
				else if (existing != null && dropCreate)
				{
					batches.Add(existing.GetDropText());
					batches.Add(wanted.Ddl);
				}
				else
				{
					batches.Add(existing != null && createOrAlter ? SchemaDdl.CreateToAlter(wanted.Ddl, "CREATE OR ALTER") : wanted.GetAlterText(existing));
				}
			}
			// A foreign key of the changed side on an altered column goes first of all drops (its own
			// table's drop moved there) and, but for a table that is dropped, is added again last.
			foreach (SchemaComparisonObject pair in Objects ?? new List<SchemaComparisonObject>())
			{
				SchemaObject table = SourceToTargetDirection ? pair.Target : pair.Source;
				foreach (KeyValuePair<string, string> key in table != null && table.ObjectType == SchemaObjectTypes.Table ? SchemaDdl.ReferencesToAltered(table.Ddl, batches) : new KeyValuePair<string, string>[0])
				{
					string drop = "ALTER TABLE " + table.QuotedName + " DROP " + key.Key;
					if (!batches.Remove(drop) && !drops.Contains(table))
					{
						batches.Add("ALTER TABLE " + table.QuotedName + " ADD " + key.Value);
					}
					batches.Insert(0, drop);
				}
			}
			DatabaseMetadataProvider database = ChangedProvider as DatabaseMetadataProvider;
			string header = SytaTorUtils.GetOptionValue(Options, "GenerateScriptHeader", false) ? SytaTorUtils.GenerateScriptHeader(database != null ? database.ConnectionSupport : null, false, database != null ? database.SchemaName : null) : null;
			return JoinScript(Options, ChangedProvider, header, BeforeScript, batches, AfterScript);
		}

		/// <summary>
		/// The script of a schema or data synchronization: the header (when not null), USE of the
		/// changed database; as the options say SET TRANSACTION ISOLATION LEVEL
		/// (AddTransactionIsolationLevel, in a single transaction) and the database's backup
		/// (BackupDatabase: BACKUP DATABASE into BackupPathName, in a folder of the database's name
		/// made first with CreateBackupFolder, the file named by the database, by BackupType with
		/// AddBackupType, which is also the backup's kind, and by BackupExtensionName with
		/// BackupExtension; compressed with NeedCompressBackup); the before script, the batches of
		/// the changes, the after script. With ExecuteAsSingleTransaction the changes run in one
		/// transaction that a failed batch rolls back (SET XACT_ABORT ON); with it or with
		/// AddingErrorHandling each batch is followed by a check that stops the script (SET NOEXEC
		/// ON) once a batch failed. An option the group does not have is off.
		/// </summary>
		internal static string JoinScript(Devart.Shell.IOptionGroup options, IMetadataProvider changedProvider, string header, string beforeScript, IList<string> changes, string afterScript)
		{
			StringBuilder script = new StringBuilder();
			if (header != null)
			{
				script.Append(header).Append("\r\n");
			}
			DatabaseMetadataProvider database = changedProvider as DatabaseMetadataProvider;
			string name = database != null && !string.IsNullOrEmpty(database.SchemaName) ? database.SchemaName : null;
			if (name != null)
			{
				SchemaDdl.AppendBatch(script, "USE " + SchemaObject.Quote(name));
			}
			bool transaction = SytaTorUtils.GetOptionValue(options, "ExecuteAsSingleTransaction", false);
			bool errorHandling = transaction || SytaTorUtils.GetOptionValue(options, "AddingErrorHandling", false);
			if (transaction && SytaTorUtils.GetOptionValue(options, "AddTransactionIsolationLevel", false))
			{
				SchemaDdl.AppendBatch(script, "SET TRANSACTION ISOLATION LEVEL " + ComparisonService.GetLevelText(options.GetValue<TransactionIsolationLevel>("TransactionIsolationLevel")));
			}
			if (name != null && SytaTorUtils.GetOptionValue(options, "BackupDatabase", false))
			{
				string folder = (SytaTorUtils.GetOptionValue<string>(options, "BackupPathName", null) ?? string.Empty).TrimEnd('\\');
				if (folder.Length > 0 && SytaTorUtils.GetOptionValue(options, "CreateBackupFolder", false))
				{
					folder += "\\" + name;
					SchemaDdl.AppendBatch(script, "EXECUTE master.dbo.xp_create_subdir " + DmlGenerator.FormatValue(folder));
				}
				bool addType = SytaTorUtils.GetOptionValue(options, "AddBackupType", false);
				SyncBackupType type = addType ? SytaTorUtils.GetOptionValue(options, "BackupType", SyncBackupType.Full) : SyncBackupType.Full;
				string file = (folder.Length > 0 ? folder + "\\" : string.Empty) + name + (addType ? "_" + type.GetStringValue() : string.Empty)
					+ (SytaTorUtils.GetOptionValue(options, "BackupExtension", false) ? SytaTorUtils.GetOptionValue<string>(options, "BackupExtensionName", null) : null) + ".bak";
				List<string> with = new List<string>();
				if (type != SyncBackupType.Full)
				{
					with.Add(type.GetStringValue());
				}
				if (SytaTorUtils.GetOptionValue(options, "NeedCompressBackup", false))
				{
					with.Add("COMPRESSION");
				}
				SchemaDdl.AppendBatch(script, "BACKUP DATABASE " + SchemaObject.Quote(name) + " TO DISK = " + DmlGenerator.FormatValue(file) + (with.Count > 0 ? " WITH " + string.Join(", ", with) : string.Empty));
			}
			if (!string.IsNullOrEmpty(beforeScript) && beforeScript.Trim().Length > 0)
			{
				SchemaDdl.AppendBatch(script, beforeScript);
			}
			if (transaction)
			{
				SchemaDdl.AppendBatch(script, "SET XACT_ABORT ON");
				SchemaDdl.AppendBatch(script, "BEGIN TRANSACTION");
			}
			foreach (string batch in changes)
			{
				SchemaDdl.AppendBatch(script, batch);
				if (errorHandling)
				{
					SchemaDdl.AppendBatch(script, "IF @@ERROR <> 0 SET NOEXEC ON");
				}
			}
			if (transaction)
			{
				SchemaDdl.AppendBatch(script, "COMMIT TRANSACTION");
			}
			if (!string.IsNullOrEmpty(afterScript) && afterScript.Trim().Length > 0)
			{
				SchemaDdl.AppendBatch(script, afterScript);
			}
			if (errorHandling)
			{
				SchemaDdl.AppendBatch(script, "SET NOEXEC OFF" + (transaction ? "\r\nIF @@TRANCOUNT > 0 ROLLBACK TRANSACTION" : string.Empty));
			}
			return script.ToString();
		}

		/// <summary>
		/// Writes the script to the file.
		/// </summary>
		public void WriteScript(string fileName)
		{
			File.WriteAllText(fileName, GetScript(), Encoding.UTF8);
		}

		/// <summary>
		/// Runs the script on the changed database, one GO batch at a time.
		/// </summary>
		public void Execute()
		{
			Execute(null);
		}

		/// <summary>
		/// Runs the batches (null: those of GetScript) on the changed database, for a caller that
		/// has the script's batches already.
		/// </summary>
		internal void Execute(IList<string> batches)
		{
			Execute(ChangedProvider, batches ?? GetBatches(GetScript()));
		}

		/// <summary>
		/// Runs the batches on the database of the changed side (a schema or data synchronization's).
		/// </summary>
		internal static void Execute(IMetadataProvider changedProvider, IList<string> batches)
		{
			DatabaseMetadataProvider database = changedProvider as DatabaseMetadataProvider;
			if (database == null)
			{
				throw new InvalidOperationException("Only a database can be synchronized directly.");
			}
			IDataConnectionSupport connectionSupport = database.ConnectionSupport;
			if (!connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}
			IDbConnectionExtension connection = connectionSupport.LockConnection(new LockConnectionContext().SetDatabase(database.SchemaName, connectionSupport));
			try
			{
				foreach (string batch in batches)
				{
					using (IDbCommand command = connection.CreateCommand())
					{
						QueryHelper.ExecuteNonQuery(command, batch);
					}
				}
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
		}

		/// <summary>
		/// The batches of the script: the text between GO lines, empty ones left out.
		/// </summary>
		public static IList<string> GetBatches(string script)
		{
			List<string> batches = new List<string>();
			foreach (string batch in GoLine.Split(script ?? string.Empty))
			{
				if (batch.Trim().Length > 0)
				{
					batches.Add(batch.Trim());
				}
			}
			return batches;
		}

		/// <summary>
		/// The objects with each one after the objects of the list it depends on; otherwise by
		/// kind (tables, functions, views, procedures, triggers), then by name.
		/// </summary>
		private static List<SchemaObject> Order(List<SchemaObject> objects)
		{
			List<SchemaObject> sorted = new List<SchemaObject>(objects);
			sorted.Sort((x, y) =>
			{
				int order = SchemaObjectTypes.CreateOrder(x.ObjectType).CompareTo(SchemaObjectTypes.CreateOrder(y.ObjectType));
				return order != 0 ? order : string.Compare(x.FullName, y.FullName, StringComparison.OrdinalIgnoreCase);
			});
			return InDependencyOrder(sorted);
		}

		/// <summary>
		/// The objects with each one after the objects of the list it depends on; otherwise in the
		/// list's order (the generate-scripts engine and the data synchronization order by it too).
		/// </summary>
		internal static List<SchemaObject> InDependencyOrder(IList<SchemaObject> objects)
		{
			Dictionary<string, SchemaObject> byName = new Dictionary<string, SchemaObject>(StringComparer.OrdinalIgnoreCase);
			foreach (SchemaObject item in objects)
			{
				byName[item.FullName] = item;
			}
			List<SchemaObject> ordered = new List<SchemaObject>();
			HashSet<SchemaObject> visited = new HashSet<SchemaObject>();
			foreach (SchemaObject item in objects)
			{
				Visit(item, byName, visited, ordered);
			}
			return ordered;
		}

		/// <summary>
		/// Adds item to ordered after the objects of byName it depends on (depth first).
		/// </summary>
		private static void Visit(SchemaObject item, Dictionary<string, SchemaObject> byName, HashSet<SchemaObject> visited, List<SchemaObject> ordered)
		{
			if (!visited.Add(item))
			{
				return;
			}
			foreach (string dependency in item.Dependencies)
			{
				SchemaObject required;
				if (byName.TryGetValue(dependency, out required))
				{
					Visit(required, byName, visited, ordered);
				}
			}
			ordered.Add(item);
		}
	}
}
