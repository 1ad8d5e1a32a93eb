using Devart.SytaTor.Compare.Report;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The report settings a comparison command line writes its report with.
	/// </summary>
	public class ComparisonReportFormatHelper
	{
		/// <summary>
		/// The report settings; made by Initialize.
		/// </summary>
		public ComparisonReportOptionGroup OptionGroup { get; private set; }

		/// <summary>
		/// Makes the settings of a report of the comparison kind: HTML, in its own file.
		/// </summary>
		public void Initialize(ComparisonType comparisonType)
		{
			OptionGroup = new ComparisonReportOptionGroup { FileName = comparisonType + "Report.html" };
		}
	}
}
