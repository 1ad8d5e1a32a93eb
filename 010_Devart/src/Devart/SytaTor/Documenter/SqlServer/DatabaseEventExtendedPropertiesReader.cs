namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the database events; no catalog query of its own here.
	/// </summary>
	internal class DatabaseEventExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public DatabaseEventExtendedPropertiesReader()
			: base("Database Event Extended Properties", DbObjectType.EventNotification, null)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
