using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// INSERT INTO: the table or view rows go to.
	/// </summary>
	internal class InsertIntoContext : CodeContext
	{
		public InsertIntoContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
