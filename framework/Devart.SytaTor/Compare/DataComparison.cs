using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A data comparison between a source and a target database: Compare reads the rows of each
	/// table pair from both sides (ordered by the pair's key), pairs them by their key values and
	/// gives each row its state (Equal, Different, SourceOnly, TargetOnly) under the comparison
	/// options; the compared pairs go to Result.
	/// </summary>
	public class DataComparison : DatabaseComparison<DataComparisonObject>, IStorageRoutine
	{
		internal const string RowsQuery = "SELECT * FROM {0} ORDER BY {1}";

		private readonly List<DataComparisonObject> objects = new List<DataComparisonObject>();

		public override IMetadataProvider SourceProvider { get; set; }

		public override IMetadataProvider TargetProvider { get; set; }

		/// <summary>
		/// The comparison options.
		/// </summary>
		public new IOptionGroup Options { get; set; }

		/// <summary>
		/// The table pairs compared (the mapping).
		/// </summary>
		public IList<DataComparisonObject> Objects
		{
			get { return objects; }
		}

		/// <summary>
		/// Reads both sides of every table pair and pairs their rows by key.
		/// </summary>
		public IList<DataComparisonObject> Compare()
		{
			DatabaseMetadataProvider source = SourceProvider as DatabaseMetadataProvider;
			DatabaseMetadataProvider target = TargetProvider as DatabaseMetadataProvider;
			if (source == null || target == null || source.ConnectionSupport == null || target.ConnectionSupport == null)
			{
				throw new InvalidOperationException("The data comparison needs a source and a target database.");
			}
			IsCancelRequested = false;
			IsRunning = true;
			try
			{
				Result.Clear();
				foreach (DataComparisonObject pair in objects)
				{
					CompareRows(pair, source, target);
					Result.Add(pair);
				}
			}
			finally
			{
				IsRunning = false;
			}
			return objects;
		}

		/// <summary>
		/// Pairs the tables of the two sides: each source table that has a primary key (with
		/// CompareTables) and each view (with CompareViews) with the target table or view of its
		/// name in the target schema its schema is mapped to (GetTargetSchema), a table keyed by
		/// the source's primary key columns, a view, which has no key, by all its columns. The
		/// pairs are returned, not put in Objects.
		/// </summary>
		public IList<DataComparisonObject> MapTables()
		{
			ISchemaObjectSource source = SourceProvider as ISchemaObjectSource;
			ISchemaObjectSource target = TargetProvider as ISchemaObjectSource;
			if (source == null || target == null)
			{
				throw new InvalidOperationException("The tables are paired between a source and a target that give their objects.");
			}
			bool compareTables = GetOption("CompareTables", true);
			bool compareViews = GetOption("CompareViews", false);
			Dictionary<string, SchemaObject> targetTables = new Dictionary<string, SchemaObject>(StringComparer.OrdinalIgnoreCase);
			foreach (SchemaObject table in target.GetObjects())
			{
				targetTables[table.ObjectType + "." + table.SchemaName + "." + table.Name] = table;
			}
			List<DataComparisonObject> pairs = new List<DataComparisonObject>();
			foreach (SchemaObject table in source.GetObjects())
			{
				DbObjects.SqlServer.SqlTable sqlTable = table as DbObjects.SqlServer.SqlTable;
				bool compared = sqlTable != null ? compareTables && sqlTable.PrimaryKeyColumns.Count > 0 : compareViews && table.ObjectType == SchemaObjectTypes.View;
				SchemaObject targetTable;
				if (compared && targetTables.TryGetValue(table.ObjectType + "." + GetTargetSchema(table.SchemaName) + "." + table.Name, out targetTable))
				{
					pairs.Add(new DataComparisonObject(table.SchemaName, table.Name, targetTable.SchemaName, targetTable.Name, sqlTable != null ? sqlTable.PrimaryKeyColumns : new List<string>()) { Source = table, Target = targetTable });
				}
			}
			return pairs;
		}

		/// <summary>
		/// The target schema whose tables the tables of the source schema are compared with: the
		/// schema of the same name.
		/// </summary>
		protected virtual string GetTargetSchema(string sourceSchema)
		{
			return sourceSchema;
		}

		protected override IOptionGroup GetOptions()
		{
			return Options;
		}

		/// <summary>
		/// Copies the sides, the options and the table pairs to the other comparison.
		/// </summary>
		public override void CopyTo(DatabaseComparison<DataComparisonObject> comparison)
		{
			DataComparison dataComparison = (DataComparison)comparison;
			dataComparison.SourceProvider = SourceProvider;
			dataComparison.TargetProvider = TargetProvider;
			dataComparison.Options = Options;
			dataComparison.objects.Clear();
			dataComparison.objects.AddRange(objects);
		}

		private void CompareRows(DataComparisonObject pair, DatabaseMetadataProvider source, DatabaseMetadataProvider target)
		{
			string[] sourceColumns;
			string[] targetColumns;
			List<object[]> sourceRows = ReadRows(source, pair.SourceQuotedName, pair.KeyColumns, out sourceColumns);
			List<object[]> targetRows = ReadRows(target, pair.TargetQuotedName, pair.KeyColumns, out targetColumns);
			// Only the columns both sides have are compared, in the source's order, but for those
			// the options leave out.
			string[] columns = sourceColumns.Where(c => targetColumns.Contains(c, StringComparer.OrdinalIgnoreCase) && !IsIgnored(pair, c)).ToArray();
			int[] sourceIndexes = columns.Select(c => IndexOf(sourceColumns, c)).ToArray();
			int[] targetIndexes = columns.Select(c => IndexOf(targetColumns, c)).ToArray();
			if (pair.KeyColumns.Count == 0)
			{
				// A view's rows are paired by all their columns.
				foreach (string column in columns)
				{
					pair.KeyColumns.Add(column);
				}
			}
			int[] keyIndexes = pair.KeyColumns.Select(c => IndexOf(columns, c)).ToArray();
			if (keyIndexes.Length == 0 || keyIndexes.Any(i => i < 0))
			{
				throw new InvalidOperationException("The key columns of " + pair.SourceQuotedName + " are not in both tables.");
			}
			pair.Columns.Clear();
			foreach (string column in columns)
			{
				pair.Columns.Add(column);
			}
			pair.Rows.Clear();

			Dictionary<string, object[]> targetsByKey = new Dictionary<string, object[]>();
			foreach (object[] row in targetRows)
			{
				object[] values = Project(row, targetIndexes);
				targetsByKey[Key(values, keyIndexes)] = values;
			}
			HashSet<string> paired = new HashSet<string>();
			Func<object, object, bool> valuesEqual = GetValuesEqual();
			foreach (object[] row in sourceRows)
			{
				object[] values = Project(row, sourceIndexes);
				string key = Key(values, keyIndexes);
				object[] targetValues;
				if (targetsByKey.TryGetValue(key, out targetValues))
				{
					paired.Add(key);
					pair.Rows.Add(new DataComparisonRow(values, targetValues, AreEqual(values, targetValues, valuesEqual) ? ComparisonState.Equal : ComparisonState.Different));
				}
				else
				{
					pair.Rows.Add(new DataComparisonRow(values, null, ComparisonState.SourceOnly));
				}
			}
			foreach (KeyValuePair<string, object[]> entry in targetsByKey)
			{
				if (!paired.Contains(entry.Key))
				{
					pair.Rows.Add(new DataComparisonRow(null, entry.Value, ComparisonState.TargetOnly));
				}
			}
		}

		private static List<object[]> ReadRows(DatabaseMetadataProvider provider, string quotedName, IList<string> keyColumns, out string[] columns)
		{
			IDataConnectionSupport connectionSupport = provider.ConnectionSupport;
			if (!connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}
			List<object[]> rows = new List<object[]>();
			string[] names = null;
			string query = keyColumns.Count == 0 ? "SELECT * FROM " + quotedName : string.Format(CultureInfo.InvariantCulture, RowsQuery, quotedName, string.Join(", ", keyColumns.Select(SchemaObject.Quote)));
			QueryHelper.ExecuteReader(connectionSupport, query, null, reader =>
			{
				names = new string[reader.FieldCount];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = reader.GetName(i);
				}
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					reader.GetValues(values);
					rows.Add(values);
				}
			}, provider.SchemaName);
			columns = names ?? new string[0];
			return rows;
		}

		private static int IndexOf(string[] columns, string column)
		{
			return Array.FindIndex(columns, c => string.Equals(c, column, StringComparison.OrdinalIgnoreCase));
		}

		private static object[] Project(object[] row, int[] indexes)
		{
			return indexes.Select(i => row[i]).ToArray();
		}

		private static string Key(object[] values, int[] keyIndexes)
		{
			return string.Join("\u0001", keyIndexes.Select(i => Text(values[i])));
		}

		/// <summary>
		/// Whether the options leave the column of the pair's source table out of the comparison:
		/// an identity, ROWGUIDCOL, computed or timestamp column that is not in the key.
		/// </summary>
		private bool IsIgnored(DataComparisonObject pair, string column)
		{
			DbObjects.SqlServer.SqlTable table = pair.Source as DbObjects.SqlServer.SqlTable;
			DbObjects.SqlServer.SqlColumn info = table == null || pair.KeyColumns.Contains(column, StringComparer.OrdinalIgnoreCase) ? null
				: table.Columns.OfType<DbObjects.SqlServer.SqlColumn>().FirstOrDefault(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase));
			return info != null && (info.IsIdentity && GetOption("IgnoreIdentityColumns", false) || info.IsRowGuidCol && GetOption("IgnoreRowguidColumns", false)
				|| info.IsComputed && GetOption("IgnoreComputedColumns", false) || info.DataType.Name == "timestamp" && GetOption("IgnoreTimestampColumns", false));
		}

		private bool GetOption(string name, bool defaultValue)
		{
			return SytaTorUtils.GetOptionValue(Options, name, defaultValue);
		}

		private static bool AreEqual(object[] sourceValues, object[] targetValues, Func<object, object, bool> valuesEqual)
		{
			for (int i = 0; i < sourceValues.Length; i++)
			{
				if (!valuesEqual(sourceValues[i], targetValues[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// How two values compare, the options read once for the many values compared: they are
		/// equal when both are NULL or both read the same (so an int and a bigint of the same value
		/// are equal) once the options have their say: text without case (IgnoreCase) and white
		/// space (IgnoreWhiteSpace), date and time values by their date (IsIgnoreTime), float
		/// values rounded to a real's precision (RoundFloatTypes).
		/// </summary>
		internal Func<object, object, bool> GetValuesEqual()
		{
			bool ignoreWhiteSpace = GetOption("IgnoreWhiteSpace", false);
			bool ignoreCase = GetOption("IgnoreCase", false);
			bool ignoreTime = GetOption("IsIgnoreTime", false);
			bool roundFloatTypes = GetOption("RoundFloatTypes", false);
			// The value as the options compare it.
			Func<object, object> compared = value =>
			{
				string text = value as string;
				if (text != null)
				{
					text = ignoreWhiteSpace ? new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray()) : text;
					return ignoreCase ? text.ToUpperInvariant() : text;
				}
				if (ignoreTime && (value is DateTime || value is DateTimeOffset))
				{
					return value is DateTime ? ((DateTime)value).Date : ((DateTimeOffset)value).Date;
				}
				if (roundFloatTypes && (value is double || value is float))
				{
					return Convert.ToSingle(value, CultureInfo.InvariantCulture);
				}
				return value;
			};
			return (sourceValue, targetValue) =>
			{
				bool sourceNull = sourceValue == null || sourceValue is DBNull;
				bool targetNull = targetValue == null || targetValue is DBNull;
				if (sourceNull || targetNull)
				{
					return sourceNull == targetNull;
				}
				return string.Equals(Text(compared(sourceValue)), Text(compared(targetValue)), StringComparison.Ordinal);
			};
		}

		private static string Text(object value)
		{
			if (value == null || value is DBNull)
			{
				return "\u0000";
			}
			byte[] bytes = value as byte[];
			return bytes != null ? Convert.ToBase64String(bytes) : Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
