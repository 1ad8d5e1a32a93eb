using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.QueryProfiler.SqlServer
{
	/// <summary>
	/// Represents the module that exports the collection of the <see cref="Type"/> objects.
	/// </summary>
	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Gets the collection of the <see cref="Type"/> objects to be exported.
		/// </summary>
		/// <returns>The collection of the <see cref="Type"/> objects.</returns>
		public IEnumerable<Type> GetExports()
		{
			// The registration of the profiler, its commands and the option groups (feature "QueryProfilerModule");
			// the option pages and user settings providers are found in the loaded assembly.
			return new List<Type>()
			{
				typeof(IocModuleRegistration),
				typeof(QueryProfilerModule),
				typeof(MsSqlProfilerOptionGroup),
				typeof(SqlProfilerPageOptionGroup)
			};
		}
	}
}
