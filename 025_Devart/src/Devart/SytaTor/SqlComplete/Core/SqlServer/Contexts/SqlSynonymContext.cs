using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A synonym's target on SQL Server: also synonyms, and the extra kinds given both as
	/// declarations and as qualifiers.
	/// </summary>
	internal class SqlSynonymContext : SynonymCodeContext
	{
		public SqlSynonymContext(CodeContexts anContextType)
			: this(anContextType, null)
		{
		}

		public SqlSynonymContext(CodeContexts anContextType, BitSet extraTypes)
			: base(anContextType)
		{
			AddType(DeclarationType.Synonym | extraTypes, extraTypes);
		}
	}
}
