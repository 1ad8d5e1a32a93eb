/*
 * A SQL Server function whose object kind is always Function; FunctionCategory is a settable value
 * that is kept with it and not read in this class.
 */
using Devart.Shell;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A function of a SQL Server database.
	/// </summary>
	public class SqlFunction : DbObject
	{
		public SqlFunction(IIocContainer container, string name, string owner, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, owner, connectionSupport, serverInformation)
		{
		}

		public override string ObjectType => "Function";

		public FunctionCategory FunctionCategory { get; set; }
	}
}
