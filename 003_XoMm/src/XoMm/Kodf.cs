using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;

namespace XoMm
{
	/// <summary>
	/// <see cref="JoinAnalyzerBase"/> under its obfuscated name.
	/// </summary>
	internal abstract class Kodf : JoinAnalyzerBase
	{
		protected Kodf(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// <see cref="JoinAnalyzerBase.HasCrossJoin"/>.
		/// </summary>
		protected bool Wodc(SqlServerParser.FromClauseContext context)
		{
			return this.HasCrossJoin(context);
		}
	}
}
