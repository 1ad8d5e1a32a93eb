using System;

namespace Devart.Common
{
	/// <summary>
	/// Reads and builds connection strings of any provider ("key=value;..."), keys compared
	/// without case; the monitor reads the Data Source of the connection it watches with it.
	/// </summary>
	public class DbConnectionStringBuilder : System.Data.Common.DbConnectionStringBuilder
	{
		public DbConnectionStringBuilder()
		{
		}
	}
}
