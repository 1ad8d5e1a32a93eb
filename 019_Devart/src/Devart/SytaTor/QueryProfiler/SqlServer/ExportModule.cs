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
			// The option groups of the profiler (feature "QueryProfilerModule"); its pages and user
			// settings providers are found in the loaded assembly. The registration of the
			// profiler, its results control and the history serializer joins this list when they
			// build (019_Devart.csproj).
			return new List<Type>()
			{
				typeof(MsSqlProfilerOptionGroup),
				typeof(SqlProfilerPageOptionGroup)
			};
		}
	}
}
