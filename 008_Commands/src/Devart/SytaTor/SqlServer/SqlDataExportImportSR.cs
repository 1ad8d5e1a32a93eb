namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the SQL Server data export and import (command-line help and samples, the
	/// command of the export wizard).
	/// </summary>
	internal static class SqlDataExportImportSR
	{
		/// <summary>
		/// The text of the command that shows the export wizard.
		/// </summary>
		public static string ExportDataCommandText
		{
			get { return "Export Data..."; }
		}

		/// <summary>
		/// The samples of "/dataexport /?", one command per line.
		/// </summary>
		public static string CmdLineDataExportExamples
		{
			get
			{
				return "sytatorsqlcmd /dataexport /connection:\"Data Source=SERVER;Initial Catalog=Shop;Integrated Security=True\" /table:dbo.Orders /outputfile:\"C:\\Export\\Orders.csv\"\r\n"
					+ "sytatorsqlcmd /dataexport /connection:\"Data Source=SERVER;Initial Catalog=Shop;Integrated Security=True\" /query:\"SELECT id, customer FROM dbo.Orders\" /format:xml /outputfile:\"C:\\Export\\Orders.xml\"";
			}
		}

		/// <summary>
		/// The samples of "/dataimport /?", one command per line.
		/// </summary>
		public static string CmdLineDataImportExamples
		{
			get
			{
				return "sytatorsqlcmd /dataimport /connection:\"Data Source=SERVER;Initial Catalog=Shop;Integrated Security=True\" /table:dbo.Orders /inputfile:\"C:\\Import\\Orders.csv\"";
			}
		}
	}
}
