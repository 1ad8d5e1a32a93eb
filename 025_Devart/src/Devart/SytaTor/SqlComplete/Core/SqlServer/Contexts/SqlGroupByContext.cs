using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// GROUP BY: columns of the sources and functions, with the extra kinds given (none for null).
	/// </summary>
	internal class SqlGroupByContext : CodeContext
	{
		public SqlGroupByContext(CodeContexts anContextType, BitSet extraTypes)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | extraTypes, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
