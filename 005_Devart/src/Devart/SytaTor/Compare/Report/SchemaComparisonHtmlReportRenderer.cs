using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// The HTML report of a schema comparison: the two sides, a table of the pairs and, when a
	/// synchronization is given, its script.
	/// </summary>
	public class SchemaComparisonHtmlReportRenderer : SchemaComparisonReportRenderer
	{
		private readonly SchemaSynchronization synchronization;

		public SchemaComparisonHtmlReportRenderer(ComparisonReportOptionGroup reportOption, SchemaComparison comparison, SchemaSynchronization synchronization, IIocContainer container)
			: base(reportOption, comparison)
		{
			this.synchronization = synchronization;
		}

		protected override void Write(TextWriter writer)
		{
			WriteHtmlTable(writer, "Schema Comparison Report");
			writer.WriteLine("</table>");
			if (synchronization != null && synchronization.Objects != null)
			{
				writer.WriteLine("<h2>Synchronization script</h2><pre>" + Html(synchronization.GetScript()) + "</pre>");
			}
			writer.WriteLine("</body></html>");
		}
	}
}
