namespace Devart.SytaTor.Compare.Report
{
	/// <summary>
	/// Writes a comparison report in one format.
	/// </summary>
	public interface IReportRenderer
	{
		/// <summary>
		/// Writes the report to the file.
		/// </summary>
		void Render(string fileName);
	}
}
