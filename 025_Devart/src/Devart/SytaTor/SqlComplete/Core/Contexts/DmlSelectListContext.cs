using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The select list of a DML statement's source query.
	/// </summary>
	internal class DmlSelectListContext : CodeContext
	{
		public DmlSelectListContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Variable | DeclarationType.Parameter, CodeContext.TypesTree.TableSourceTypes | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
