using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A pair of tables (or views) of a data comparison: the rows of both sides paired by the
	/// comparison key.
	/// </summary>
	public class DataComparisonObject : IComparisonObject
	{
		private readonly List<string> keyColumns = new List<string>();
		private readonly List<string> columns = new List<string>();
		private readonly List<DataComparisonRow> rows = new List<DataComparisonRow>();

		public DataComparisonObject(string schemaName, string name, string targetSchemaName, string targetName, IEnumerable<string> keyColumns)
		{
			SchemaName = schemaName;
			Name = name;
			TargetSchemaName = targetSchemaName;
			TargetName = targetName;
			this.keyColumns.AddRange(keyColumns);
		}

		public string SchemaName { get; private set; }

		public string Name { get; private set; }

		public string TargetSchemaName { get; private set; }

		public string TargetName { get; private set; }

		/// <summary>
		/// The source table the pair was mapped from; null when the pair was not made by a mapping.
		/// </summary>
		public SchemaObject Source { get; set; }

		/// <summary>
		/// The target table the pair was mapped from; null when the pair was not made by a mapping.
		/// </summary>
		public SchemaObject Target { get; set; }

		/// <summary>
		/// Whether the synchronization changes the pair's rows.
		/// </summary>
		public bool IncludeInScript { get; set; } = true;

		/// <summary>
		/// The columns the rows are paired by.
		/// </summary>
		public IList<string> KeyColumns
		{
			get { return keyColumns; }
		}

		/// <summary>
		/// The columns both sides have, in the source's order; the row values follow it.
		/// </summary>
		public IList<string> Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// The rows of the last comparison: paired rows in the source's key order, then the rows only
		/// in the target.
		/// </summary>
		public IList<DataComparisonRow> Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// The places of the key columns among the compared Columns.
		/// </summary>
		public int[] GetKeyIndexes()
		{
			return keyColumns.Select(k => columns.FindIndex(c => string.Equals(c, k, System.StringComparison.OrdinalIgnoreCase))).ToArray();
		}

		public string SourceQuotedName
		{
			get { return SchemaObject.Quote(SchemaName) + "." + SchemaObject.Quote(Name); }
		}

		public string TargetQuotedName
		{
			get { return SchemaObject.Quote(TargetSchemaName) + "." + SchemaObject.Quote(TargetName); }
		}
	}
}
