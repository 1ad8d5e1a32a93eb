/*
 * Declares the SQL Server code analysis module, which carries one GUID in both its Module and Guid
 * attributes.
 */
using System.Runtime.InteropServices;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// A module for SQL Server code analysis.
	/// </summary>
	[Module("8342BBD1-7CF5-46AD-957E-052EF4359D91", false, Feature = "CodeAnalysis")]
	[Guid("8342BBD1-7CF5-46AD-957E-052EF4359D91")]
	internal class SqlServerCodeAnalysisModule : CodeAnalysisModule {

		#region Constructor

		/// <summary>
		/// The base receives the SQL provider id.
		/// </summary>
		public SqlServerCodeAnalysisModule() : base(Devart.SytaTor.Constants.SqlProviderId) {
		}

		#endregion

	}
}
