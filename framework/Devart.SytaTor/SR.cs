/*
 * Fixed English texts, each returned as a literal by a static property. DumpingTableData is a
 * format string with a {0} placeholder for use with string.Format.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the product's common screens.
	/// </summary>
	public static class SR
	{
		public static string GenerateScriptOptionPage { get { return "Generate Scripts"; } }

		public static string DumpingTableData { get { return "Dumping data for table {0}"; } }

		public static string FinishPage_Caption { get { return "Finish"; } }

		public static string Password { get { return "Password"; } }

		public static string CreateNewUser { get { return "New User"; } }

		public static string CreateNewRole { get { return "New Role"; } }

		public static string FindObjectForm_SearchStated { get { return "Searching..."; } }
	}
}
