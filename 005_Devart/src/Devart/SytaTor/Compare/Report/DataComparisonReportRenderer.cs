using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The rows of a data comparison report: for each row of each table pair its table, its key,
	/// its state and the statement that synchronizes it (none for an equal row), written by the
	/// report's DML generator; a format writes them out.
	/// </summary>
	public abstract class DataComparisonReportRenderer : ComparisonReportRenderer<DataComparison, DataComparisonObject>
	{
		protected DataComparisonReportRenderer(ComparisonReportOptionGroup reportOption, DataComparison comparison, IDataSerializer dataSerializer, IDmlGenerator dmlGenerator)
			: base(reportOption, comparison, new[] { "Table", "Key", "State", "Synchronization" })
		{
			DataSerializer = dataSerializer;
			DmlGenerator = dmlGenerator;
		}

		protected IDataSerializer DataSerializer { get; private set; }

		protected IDmlGenerator DmlGenerator { get; private set; }

		/// <summary>
		/// A row for each compared row of the comparison's result.
		/// </summary>
		protected override IEnumerable<string[]> GetRows()
		{
			foreach (DataComparisonObject pair in Comparison.Result)
			{
				int[] keyIndexes = pair.GetKeyIndexes();
				foreach (DataComparisonRow row in DataSerializer.ReadRows(pair))
				{
					object[] values = row.SourceValues ?? row.TargetValues;
					object[] key = keyIndexes.Select(i => values[i]).ToArray();
					yield return new[]
					{
						pair.TargetQuotedName,
						string.Join(", ", key.Select(SytaTor.DmlGenerator.FormatValue)),
						row.State.ToString(),
						GetStatement(pair, row, key)
					};
				}
			}
		}

		/// <summary>
		/// The statement that makes the target's row like the source's.
		/// </summary>
		private string GetStatement(DataComparisonObject pair, DataComparisonRow row, object[] key)
		{
			switch (row.State)
			{
				case ComparisonState.SourceOnly:
					return DmlGenerator.GetInsert(pair.TargetQuotedName, pair.Columns, row.SourceValues);
				case ComparisonState.TargetOnly:
					return DmlGenerator.GetDelete(pair.TargetQuotedName, pair.KeyColumns, key);
				case ComparisonState.Different:
					return DmlGenerator.GetUpdate(pair.TargetQuotedName, pair.Columns, row.SourceValues, pair.KeyColumns, key);
				default:
					return string.Empty;
			}
		}
	}
}
