using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// An external table, qualified by its schema.
	/// </summary>
	internal class ExternalTableContext : CodeContext
	{
		public ExternalTableContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
