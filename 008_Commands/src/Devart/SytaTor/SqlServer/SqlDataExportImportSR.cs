namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the SQL Server data export and import (command-line help and samples).
	/// </summary>
	internal static class SqlDataExportImportSR
	{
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
