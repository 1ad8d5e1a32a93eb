using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;
using Commands;

namespace Devart.SytaTor.DataExportImport.SqlServer
{
	public class ExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			// Lists the types this module contributes: the two command-line sample providers, the
			// registration that adds the export wizard and the module whose command starts it.
			return new Type[]
			{
				typeof(DataExportCommandLine),
				typeof(DataImportCommandLine),
				typeof(IocModuleRegistration),
				typeof(DataExportModule)
			};
		}
	}
}
