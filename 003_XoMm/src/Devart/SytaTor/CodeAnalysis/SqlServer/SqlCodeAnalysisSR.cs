using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// The message of each SQL Server code analysis rule, keyed by the rule's code
	/// (SqlCodeAnalysisSR.resx).
	/// </summary>
	internal static class SqlCodeAnalysisSR {

		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null) {
					resourceManager = new ResourceManager("Devart.SytaTor.CodeAnalysis.SqlServer.SqlCodeAnalysisSR", typeof(SqlCodeAnalysisSR).Assembly);
				}
				return resourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }
	}
}
