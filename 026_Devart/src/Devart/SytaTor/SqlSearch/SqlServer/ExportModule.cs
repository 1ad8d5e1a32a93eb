using oDF0;
using Devart.SytaTor.Common.SqlServer.CommandExecutor;
using Devart.SytaTor.SqlSearch.SearchUI;
using Devart.SytaTor.SqlSearch.SqlServer.Properties;
using Devart.SytaTor.SqlTools;
using Devart.Shell.Integration.Interfaces;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Lists the types the shell takes from this module: the container registration and the
		/// module creator.
		/// </summary>
		public IEnumerable<System.Type> GetExports()
		{
			return new System.Type[] {
				typeof(IocModuleRegistration),
				typeof(ModuleCreator)
			};
		}
	}
}
