using Devart.Shell.Integration.Interfaces;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Lists the types the shell takes from this module: the container registration, the
		/// module creator and the SQL Search window.
		/// </summary>
		public IEnumerable<System.Type> GetExports()
		{
			return new System.Type[] {
				typeof(IocModuleRegistration),
				typeof(ModuleCreator),
				typeof(SqlServerSqlSearchToolWindow)
			};
		}
	}
}
