using System;
using System.Collections.Generic;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.Shell.Integration.Interfaces;
using IndexManagement;

namespace Devart.SytaTor.IndexManager.SqlServer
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
			// Registration lists every type this module contributes. A type left out of the list
			// is not exported, even if it is defined in this assembly.
			return new List<Type>()
			{
				typeof(SqlIndexManagerModule),
				typeof(Devart.SytaTor.Controls.IndexManagerIocRegistration),
				typeof(IndexAnalyzeCommand),
				typeof(IndexManagerOptions),
				typeof(IndexManagerOptionPage),
				typeof(IndexManagerShortcutContext),
				typeof(IndexManagerShortcutScheme),
				typeof(IndexManagerSettingsProvider)
			};
		}
	}
}
