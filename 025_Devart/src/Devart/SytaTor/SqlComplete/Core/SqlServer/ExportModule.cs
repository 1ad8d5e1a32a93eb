using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Lists the types the shell takes from this module: the registrations of the completion
		/// core and the SQL Complete options of SQL Server.
		/// </summary>
		public IEnumerable<System.Type> GetExports()
		{
			return new System.Type[] {
				typeof(IocModuleRegistration),
				typeof(SqlServerCompleteOptionGroup)
			};
		}
	}
}
