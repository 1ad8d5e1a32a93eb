using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A function (scalar or table-valued), qualified by its schema and database.
	/// </summary>
	internal class SqlFunctionContext : CodeContext
	{
		public SqlFunctionContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
