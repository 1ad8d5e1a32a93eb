using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// SQL Server principals of one kind edited together.
	/// </summary>
	public class SqlPrincipalGroup : DbPrincipalGroup
	{
		public SqlPrincipalGroup(IIocContainer container, string itemType, string owner, IEnumerable<IDbPrincipal> users, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, itemType, owner, users, connectionSupport, serverInformation)
		{
		}
	}
}
