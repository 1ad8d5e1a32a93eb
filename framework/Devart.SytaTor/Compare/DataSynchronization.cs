using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The synchronization of a data comparison: it makes the rows of one side like the other's.
	/// GetScript writes, after USE of the changed database, per table the DELETEs of the rows only
	/// the changed side has, the UPDATEs of the rows that differ and the INSERTs of the rows it
	/// lacks (between SET IDENTITY_INSERT ON and OFF for a table with an identity column); every
	/// statement finds its row by the table's key. With the foreign keys left on (neither
	/// DisableForeignKeys nor DropKeys) the tables go in their keys' order, parents first, after
	/// the DELETEs of all of them, children's first. Before the changes and after them, for the
	/// changed tables: with DropKeys their foreign keys are dropped and created again, else with
	/// DisableForeignKeys disabled and enabled; with DropCheckConstraints their CHECK constraints
	/// are disabled and enabled (the rows checked with RestoreConstraintsWithCheck); with
	/// DisableDmlTriggers their triggers are disabled and enabled. Pairs left out of the script
	/// (IncludeInScript off) are not synchronized, nor views, whose rows are their tables'; the
	/// before and after scripts stand after USE and at the end, the rest as
	/// SchemaSynchronization.JoinScript writes it under the options.
	/// </summary>
	public class DataSynchronization : IDataSynchronization
	{
		public IMetadataProvider SourceProvider { get; set; }

		public IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// The synchronization options.
		/// </summary>
		public Devart.Shell.IOptionGroup Options { get; set; }

		/// <summary>
		/// True when the target is changed to match the source; false for the other direction.
		/// </summary>
		public bool SourceToTargetDirection { get; set; }

		/// <summary>
		/// The comparison whose rows are synchronized.
		/// </summary>
		public DataComparison ComparisonResult { get; set; }

		/// <summary>
		/// Writes the statements; null: the SQL Server DmlGenerator.
		/// </summary>
		public IDmlGenerator Generator { get; set; }

		public string DocumentBaseName { get; set; }

		/// <summary>
		/// The script run before the changes; null for none.
		/// </summary>
		public string BeforeScript { get; set; }

		/// <summary>
		/// The script run after the changes; null for none.
		/// </summary>
		public string AfterScript { get; set; }

		/// <summary>
		/// Sets the comparison, its options and its sides, from source to target.
		/// </summary>
		public void Initialize(DataComparison comparison, Devart.Shell.IOptionGroup options, IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
		{
			ComparisonResult = comparison;
			Options = options;
			SourceProvider = sourceProvider;
			TargetProvider = targetProvider;
			SourceToTargetDirection = true;
		}

		/// <summary>
		/// The side the script changes.
		/// </summary>
		public IMetadataProvider ChangedProvider
		{
			get { return SourceToTargetDirection ? TargetProvider : SourceProvider; }
		}

		public string GetScript()
		{
			IDmlGenerator generator = Generator ?? new DmlGenerator();
			List<string> changes = new List<string>();
			List<string> disables = new List<string>();
			List<string> enables = new List<string>();
			bool withCheck = SytaTorUtils.GetOptionValue(Options, "RestoreConstraintsWithCheck", false);
			bool dropKeys = SytaTorUtils.GetOptionValue(Options, "DropKeys", false);
			bool disableForeignKeys = SytaTorUtils.GetOptionValue(Options, "DisableForeignKeys", true);
			bool disableChecks = SytaTorUtils.GetOptionValue(Options, "DropCheckConstraints", false);
			bool disableTriggers = SytaTorUtils.GetOptionValue(Options, "DisableDmlTriggers", false);
			bool keysOn = !dropKeys && !disableForeignKeys;
			List<string> childDeletes = new List<string>();
			List<DataComparisonObject> pairs = ComparisonResult != null ? ComparisonResult.Objects.ToList() : new List<DataComparisonObject>();
			if (keysOn)
			{
				List<SchemaObject> ordered = SchemaSynchronization.InDependencyOrder(pairs.Select(p => SourceToTargetDirection ? p.Target : p.Source).Where(o => o != null).ToList());
				pairs = pairs.OrderBy(p => ordered.IndexOf(SourceToTargetDirection ? p.Target : p.Source)).ToList();
			}
			foreach (DataComparisonObject pair in pairs)
			{
				SchemaObject changedObject = SourceToTargetDirection ? pair.Target : pair.Source;
				if (!pair.IncludeInScript || changedObject != null && changedObject.ObjectType == SchemaObjectTypes.View)
				{
					continue;
				}
				string table = SourceToTargetDirection ? pair.TargetQuotedName : pair.SourceQuotedName;
				int[] keyIndexes = pair.GetKeyIndexes();
				Func<object, object, bool> valuesEqual = ComparisonResult.GetValuesEqual();
				List<string> deletes = new List<string>();
				List<string> updates = new List<string>();
				List<string> inserts = new List<string>();
				foreach (DataComparisonRow row in pair.Rows)
				{
					object[] wanted = SourceToTargetDirection ? row.SourceValues : row.TargetValues;
					object[] existing = SourceToTargetDirection ? row.TargetValues : row.SourceValues;
					if (row.State == ComparisonState.Equal)
					{
						continue;
					}
					if (wanted == null)
					{
						deletes.Add(generator.GetDelete(table, pair.KeyColumns, keyIndexes.Select(i => existing[i]).ToArray()));
					}
					else if (existing == null)
					{
						inserts.Add(generator.GetInsert(table, pair.Columns, wanted));
					}
					else
					{
						// Only the columns that differ are set.
						int[] changed = Enumerable.Range(0, wanted.Length).Where(i => !valuesEqual(wanted[i], existing[i])).ToArray();
						updates.Add(generator.GetUpdate(table, changed.Select(i => pair.Columns[i]).ToList(), changed.Select(i => wanted[i]).ToArray(), pair.KeyColumns, keyIndexes.Select(i => existing[i]).ToArray()));
					}
				}
				if (deletes.Count + updates.Count + inserts.Count > 0)
				{
					DbObjects.SqlServer.SqlTable changedTable = changedObject as DbObjects.SqlServer.SqlTable;
					if (changedTable != null && inserts.Count > 0 && changedTable.Columns.OfType<DbObjects.SqlServer.SqlColumn>().Any(c => c.IsIdentity))
					{
						inserts.Insert(0, "SET IDENTITY_INSERT " + table + " ON");
						inserts.Add("SET IDENTITY_INSERT " + table + " OFF");
					}
					foreach (KeyValuePair<string, string> key in changedTable != null && (dropKeys || disableForeignKeys) ? changedTable.ForeignKeys : new List<KeyValuePair<string, string>>())
					{
						disables.Add("ALTER TABLE " + table + (dropKeys ? " DROP CONSTRAINT " : " NOCHECK CONSTRAINT ") + SchemaObject.Quote(key.Key));
						enables.Add("ALTER TABLE " + table + (dropKeys ? (withCheck ? " WITH CHECK" : " WITH NOCHECK") + " ADD CONSTRAINT " + SchemaObject.Quote(key.Key) + " " + key.Value : (withCheck ? " WITH CHECK" : string.Empty) + " CHECK CONSTRAINT " + SchemaObject.Quote(key.Key)));
					}
					foreach (string check in changedTable != null && disableChecks ? changedTable.CheckConstraints : new List<string>())
					{
						disables.Add("ALTER TABLE " + table + " NOCHECK CONSTRAINT " + SchemaObject.Quote(check));
						enables.Add("ALTER TABLE " + table + (withCheck ? " WITH CHECK" : string.Empty) + " CHECK CONSTRAINT " + SchemaObject.Quote(check));
					}
					if (disableTriggers)
					{
						disables.Add("DISABLE TRIGGER ALL ON " + table);
						enables.Add("ENABLE TRIGGER ALL ON " + table);
					}
					if (keysOn)
					{
						childDeletes.Insert(0, string.Join("\r\n", deletes));
						deletes.Clear();
					}
					changes.Add(string.Join("\r\n", deletes.Concat(updates).Concat(inserts)));
				}
			}
			changes.AddRange(childDeletes);
			changes.RemoveAll(batch => batch.Length == 0);
			if (disables.Count > 0)
			{
				changes.Insert(0, string.Join("\r\n", disables));
				changes.Add(string.Join("\r\n", enables));
			}
			return SchemaSynchronization.JoinScript(Options, ChangedProvider, null, BeforeScript, changes, AfterScript);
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
			SchemaSynchronization.Execute(ChangedProvider, SchemaSynchronization.GetBatches(GetScript()));
		}
	}
}
