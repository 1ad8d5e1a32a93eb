using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// The name some analyzers give their base; it adds nothing to <see cref="CodeAnalyzerBase"/>.
	/// </summary>
	internal class SqlServerCodeAnalyzer : CodeAnalyzerBase {

		protected SqlServerCodeAnalyzer(IIocContainer container) : base(container) {
		}
	}
}
