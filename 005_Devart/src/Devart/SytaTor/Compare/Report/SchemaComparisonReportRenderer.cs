using System.Collections.Generic;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The rows of a schema comparison report: for each pair its kind, the source object, the
	/// state and the target object; a format writes them out.
	/// </summary>
	public abstract class SchemaComparisonReportRenderer : ComparisonReportRenderer<SchemaComparison, SchemaComparisonObject>
	{
		protected SchemaComparisonReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison)
			: base(reportOption, comparison, new[] { "Type", "Source", "State", "Target" })
		{
		}

		protected override IEnumerable<string[]> GetRows()
		{
			foreach (SchemaComparisonObject pair in Comparison.Result)
			{
				yield return new[]
				{
					pair.ObjectType,
					pair.Source != null ? pair.Source.FullName : string.Empty,
					pair.State.ToString(),
					pair.Target != null ? pair.Target.FullName : string.Empty
				};
			}
		}
	}
}
