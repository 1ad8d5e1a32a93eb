using Devart.Shell;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// Judges the types of CAST and CONVERT: a cast type that takes a length and is written
	/// without one has an issue.
	/// </summary>
	internal class SqlTypeCodeAnalyzer : SqlTypeAnalyzerBase {

		protected SqlTypeCodeAnalyzer(IIocContainer container) : base(container) {
		}

		protected bool IsApplicable(SqlServerParser.SqlTypeContext context) {
			return this.IsCastType(context);
		}

		protected bool HasIssue(SqlServerParser.SqlTypeContext context) {
			return this.HasImplicitLength(context);
		}
	}
}
