/*
 * Defines the ALTER TABLE target place, which offers tables, schemas and databases.
 */
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// ALTER TABLE: the table changed.
	/// </summary>
	internal class AlterTableTargetContext : CodeContext
	{
		/// <summary>
		/// No owner kinds are passed, so the base derives them from these kinds; Schema alone lets
		/// a Database qualify names.
		/// </summary>
		public AlterTableTargetContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
