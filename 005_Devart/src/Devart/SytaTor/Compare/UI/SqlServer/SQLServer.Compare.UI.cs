/*
 * Supplies the fixed list of types that the SQL Server comparison UI module exports through
 * IExportModule: the schema, data and snapshot document factories, the IoC registration, the
 * schema and data compare modules, their option groups, sync option pages and settings providers,
 * the scripts folder sync settings, and SqlCompareModule.
 */
using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Compare.UI.SqlServer;

public class ExportModule : IExportModule
{
	public IEnumerable<global::System.Type> GetExports()
	{
		// A new array is built on every call, so callers can't change a shared list.
		return new global::System.Type[]
		  {
				typeof (global::App.SqlCompare.SchemaComparerDocumentFactory),
				typeof (global::App.SqlCompare.DataComparerDocumentFactory),
				typeof (global::App.SqlCompare.SnapshotDocumentFactory),
				typeof (global::Devart.SytaTor.SqlServer.IocModuleRegistration),
				typeof (global::Devart.SytaTor.SqlServer.SqlDataCompareModule),
				typeof (global::Devart.SytaTor.SqlServer.SqlSchemaCompareModule),
				typeof (global::Devart.SytaTor.SqlSchemaCompareDocumentOptionGroup),
				typeof (global::Devart.SytaTor.SqlDataCompareDocumentOptionGroup),
				typeof (global::App.SqlCompare.SchemaComparisonSyncOptionsPage),
				typeof (global::App.SqlCompare.DataComparisonSyncOptionsPage),
				typeof (global::App.SqlCompare.SchemaComparisonSettingsProvider),
				typeof (global::App.SqlCompare.DataComparisonSettingsProvider),
				typeof (global::App.SqlCompare.ScriptsFolderSynchronizationSettings),
				typeof (SqlCompareModule)
		  };
	}
}
