using System;
using System.Collections.Generic;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Compare.UI.SqlServer;

/// <summary>
/// Lists the types this module contributes to the shell.
/// </summary>
public class ExportModule : IExportModule
{
	public IEnumerable<global::System.Type> GetExports()
	{
		// Every type the shell should load from this module must be listed here; a type left out
		// is not registered.
		return new global::System.Type[]
		  {
				typeof (global::MgNG.lgyu),
				typeof (global::MgNG.sgy9),
				typeof (global::MgNG.ogro),
				typeof (IocModuleRegistration),
				typeof (global::Devart.SytaTor.SqlServer.SqlDataCompareModule),
				typeof (global::Devart.SytaTor.SqlServer.SqlSchemaCompareModule),
				typeof (global::Devart.SytaTor.SqlSchemaCompareDocumentOptionGroup),
				typeof (global::Devart.SytaTor.SqlDataCompareDocumentOptionGroup),
				typeof (global::MgNG.xgr2),
				typeof (global::MgNG.egrY),
				typeof (global::MgNG.hgNk),
				typeof (global::MgNG.GgN4)
		  };
	}
}
