using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.SqlServer;

namespace XoMm
{
	/// <summary>
	/// The name the obfuscated analyzers give their base; it adds nothing to
	/// <see cref="CodeAnalyzerBase"/>.
	/// </summary>
	internal class Qod3 : CodeAnalyzerBase
	{
		protected Qod3(IIocContainer container) : base(container)
		{
		}
	}
}
