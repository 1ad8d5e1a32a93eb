using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common
{
	/// <summary>
	/// The databases SQL Server completion leaves out.
	/// </summary>
	public class SqlServerIgnoreDatabaseGroup : IgnoreDatabasesGroup
	{
		public SqlServerIgnoreDatabaseGroup(IIocContainer container) : base(container)
		{
		}
	}
}
