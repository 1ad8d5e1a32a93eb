using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.SqlServer;

namespace XoMm
{
	/// <summary>
	/// <see cref="TableHintAnalyzerBase"/> under its obfuscated name: reports the table hints whose
	/// token types are given.
	/// </summary>
	internal abstract class dodK : TableHintAnalyzerBase
	{
		protected dodK(IIocContainer container, IEnumerable<int> hints) : base(container, hints)
		{
		}
	}
}
