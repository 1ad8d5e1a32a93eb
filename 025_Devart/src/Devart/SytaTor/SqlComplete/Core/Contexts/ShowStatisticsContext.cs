using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// DBCC SHOW_STATISTICS: a table or view and its statistics and indexes.
	/// </summary>
	internal class ShowStatisticsContext : CodeContext
	{
		public ShowStatisticsContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Table | DeclarationType.View | DeclarationType.Statistic | DeclarationType.Index | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View)
		{
		}
	}
}
