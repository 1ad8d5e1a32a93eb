using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The procedure a database update check runs.
	/// </summary>
	internal class ObjectStoredProcedureDbUpdateChecksContext : CodeContext
	{
		public ObjectStoredProcedureDbUpdateChecksContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Procedure | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
