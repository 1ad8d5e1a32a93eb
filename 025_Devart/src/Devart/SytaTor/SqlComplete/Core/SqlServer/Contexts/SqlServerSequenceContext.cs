/*
 * Offers sequences and schemas, with schemas and databases as the second set, so Schema is in both
 * sets.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A sequence, qualified by its schema.
	/// </summary>
	internal class SqlServerSequenceContext : CodeContext
	{
		public SqlServerSequenceContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Sequence | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
