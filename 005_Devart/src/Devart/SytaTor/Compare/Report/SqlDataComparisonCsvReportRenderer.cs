using System.IO;
using System.Linq;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The CSV report of a SQL Server data comparison: a header line, then a line for each
	/// compared row; a field with a comma, a quote or a line break is quoted.
	/// </summary>
	public class SqlDataComparisonCsvReportRenderer : DataComparisonReportRenderer
	{
		public SqlDataComparisonCsvReportRenderer(ComparisonReportOptionGroup reportOption, DataComparison comparison, IDataSerializer dataSerializer, IDmlGenerator dmlGenerator)
			: base(reportOption, comparison, dataSerializer, dmlGenerator)
		{
		}

		protected override void Write(TextWriter writer)
		{
			writer.WriteLine(string.Join(",", Captions.Select(Field)));
			foreach (string[] row in GetRows())
			{
				writer.WriteLine(string.Join(",", row.Select(Field)));
			}
		}

		private static string Field(string text)
		{
			return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
		}
	}
}
