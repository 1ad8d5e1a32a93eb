namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The events of the event notifications.
	/// </summary>
	internal class DatabaseEventsReader : CatalogDetailsReader
	{
		public DatabaseEventsReader()
			: base("Database Events")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.DatabaseEventNotificationEvents;
		}
	}
}
