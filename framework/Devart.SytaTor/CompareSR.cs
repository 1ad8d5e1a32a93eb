namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the comparison tools, also used by other tools.
	/// </summary>
	public static class CompareSR
	{
		public static string FileFilterCSV { get { return "CSV files (*.csv)|*.csv|All files (*.*)|*.*"; } }
	}
}
