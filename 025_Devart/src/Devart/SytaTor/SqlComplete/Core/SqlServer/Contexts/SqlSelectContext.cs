using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// Right after SELECT: variables, functions and the objects a select list item starts with.
	/// </summary>
	internal class SqlSelectContext : CodeContext
	{
		public SqlSelectContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.SystemVariable | DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
