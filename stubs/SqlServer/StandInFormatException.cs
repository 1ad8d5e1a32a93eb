// Stands in for SQL Server, which cannot run here (see StandInServer).
using System;

namespace SqlServer.StandIn
{
	/// <summary>
	/// Raised when a stand-in data file does not follow the data format; the message names the
	/// file and line.
	/// </summary>
	[Serializable]
	public sealed class StandInFormatException : Exception
	{
		public StandInFormatException(string file, int line, string message)
			: base(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}({1}): {2}", file, line, message))
		{
		}
	}
}
