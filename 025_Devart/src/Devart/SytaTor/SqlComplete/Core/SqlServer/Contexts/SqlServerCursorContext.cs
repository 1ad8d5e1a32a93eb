/*
 * Sets up the completion place for a cursor name by passing the place's kind and its two
 * declaration kinds to the code-context base.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A cursor: cursor variables and parameters.
	/// </summary>
	internal class SqlServerCursorContext : CodeContext
	{
		/// <summary>
		/// Unlike the table and routine places, the kinds hold no Schema or Database, so no
		/// qualifier names are offered here.
		/// </summary>
		public SqlServerCursorContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.CursorVariable | DeclarationType.CursorParameter)
		{
		}
	}
}
