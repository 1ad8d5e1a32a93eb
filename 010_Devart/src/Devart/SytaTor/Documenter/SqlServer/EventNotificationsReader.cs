namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The event notifications of the database.
	/// </summary>
	internal class EventNotificationsReader : CatalogObjectsReader
	{
		public EventNotificationsReader()
			: base("Event Notifications", DbObjectType.EventNotification)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.DatabaseEventNotification;
		}
	}
}
