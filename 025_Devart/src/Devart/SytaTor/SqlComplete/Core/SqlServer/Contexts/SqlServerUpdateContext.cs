using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// UPDATE: the table or view updated, or its alias.
	/// </summary>
	internal class SqlServerUpdateContext : CodeContext
	{
		public SqlServerUpdateContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database)
		{
			AddLocalType(DeclarationType.DmlAlias);
		}
	}
}
