using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The table a foreign key references.
	/// </summary>
	internal class SchemaForeignTableContext : CodeContext
	{
		public SchemaForeignTableContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
