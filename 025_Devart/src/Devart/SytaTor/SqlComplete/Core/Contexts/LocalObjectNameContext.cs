using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// An object name inside a statement's own body; the script's declarations are offered too.
	/// </summary>
	internal class LocalObjectNameContext : ObjectNameContext
	{
		public LocalObjectNameContext(CodeContexts anContextType, int nameDepth, BitSet types)
			: base(anContextType, nameDepth, types)
		{
			AddLocalType(types);
		}
	}
}
