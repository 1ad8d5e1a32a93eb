namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The events of the DDL triggers.
	/// </summary>
	internal class DatabaseTriggerEventsReader : CatalogDetailsReader
	{
		public DatabaseTriggerEventsReader()
			: base("Database Trigger Events")
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2008() ? Queries.DdlTriggerEvents2008 : Queries.DdlTriggerEvents2005;
		}
	}
}
