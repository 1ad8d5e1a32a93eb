namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The Service Broker message types of the database (the older reader provider's).
	/// </summary>
	internal class MessageTypesReader : CatalogObjectsReader
	{
		public MessageTypesReader()
			: base("Message Types", DbObjectType.MessageType)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.MessageType;
		}
	}
}
