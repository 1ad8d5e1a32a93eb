using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// Lists the data layer's registration for the hosts, which load it like a module's.
	/// </summary>
	public class DataLayerExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			return new[] { typeof(DataLayerIocRegistration), typeof(Compare.ComparisonIocRegistration), typeof(Compare.SchemaSynchronizationIocRegistration), typeof(SqlDocumentFactory), typeof(SqlServer.SqlProviderIocRegistration), typeof(LanguageService.LanguageServiceIocRegistration), typeof(LanguageService.TextOptionGroup), typeof(DocumentCommandsModule), typeof(SqlServerQueryExecutionOptionGroup), typeof(DatabaseExplorerModule), typeof(DatabaseExplorerWindow) };
		}
	}
}
