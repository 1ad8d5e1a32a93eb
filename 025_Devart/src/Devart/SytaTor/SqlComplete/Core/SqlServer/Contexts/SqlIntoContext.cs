using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// INSERT [INTO]: the table or view rows go to.
	/// </summary>
	internal class SqlIntoContext : CodeContext
	{
		public SqlIntoContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema | DeclarationType.Database)
		{
		}
	}
}
