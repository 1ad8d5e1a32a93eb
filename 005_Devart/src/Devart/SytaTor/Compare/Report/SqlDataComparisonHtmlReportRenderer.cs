using System.IO;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The HTML report of a SQL Server data comparison: the two sides and a table of the rows.
	/// </summary>
	public class SqlDataComparisonHtmlReportRenderer : DataComparisonReportRenderer
	{
		public SqlDataComparisonHtmlReportRenderer(ComparisonReportOptionGroup reportOption, DataComparison comparison, IDataSerializer dataSerializer, IDmlGenerator dmlGenerator)
			: base(reportOption, comparison, dataSerializer, dmlGenerator)
		{
		}

		protected override void Write(TextWriter writer)
		{
			WriteHtmlTable(writer, "Data Comparison Report");
			writer.WriteLine("</table></body></html>");
		}
	}
}
