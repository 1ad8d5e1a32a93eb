/*
 * Gives the display texts of SQL Server object categories as static properties. The common
 * category reads Tables and Views, and the security one reads Security.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Texts of SQL Server's object categories.
	/// </summary>
	public static class DbObjectSqlSR
	{
		public static string Programmability { get { return "Programmability"; } }

		public static string ServiceBroker { get { return "Service Broker"; } }

		public static string Storage { get { return "Storage"; } }

		public static string SecurityObjects { get { return "Security"; } }

		public static string CategoryCommon { get { return "Tables and Views"; } }
	}
}
