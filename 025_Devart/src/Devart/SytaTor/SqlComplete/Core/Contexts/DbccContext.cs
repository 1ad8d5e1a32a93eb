using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The objects a DBCC command takes.
	/// </summary>
	internal class DbccContext : CodeContext
	{
		public DbccContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Index | DeclarationType.Database)
		{
		}
	}
}
