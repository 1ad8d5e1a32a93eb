namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the event notifications.
	/// </summary>
	internal class EventNotificationExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public EventNotificationExtendedPropertiesReader()
			: base("Event Notification Extended Properties", DbObjectType.EventNotification, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForEventNotifications;
		}
	}
}
