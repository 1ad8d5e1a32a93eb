using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The target of a synonym: the objects a synonym may stand for.
	/// </summary>
	internal class SynonymCodeContext : CodeContext
	{
		public SynonymCodeContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Procedure | DeclarationType.Function | DeclarationType.TableValuedFunction, DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
