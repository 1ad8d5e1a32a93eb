using Devart.Data.SqlServer;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The command SqlDataConnectionSupport.CreateCommand makes: a Devart.Data.SqlServer command,
	/// whose readers are SqlDataReader.
	/// </summary>
	public class SqlDbCommandExtension : SqlCommand, IDbCommandExtension
	{
		public SqlDbCommandExtension(string commandText)
			: base(commandText)
		{
		}
	}
}
