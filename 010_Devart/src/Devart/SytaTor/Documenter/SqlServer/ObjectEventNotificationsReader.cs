namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The event notifications on queues; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ObjectEventNotificationsReader : CatalogDetailsReader
	{
		public ObjectEventNotificationsReader()
			: base("Object Event Notifications")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
