namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the DDL triggers.
	/// </summary>
	internal class DatabaseTriggerExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public DatabaseTriggerExtendedPropertiesReader()
			: base("Database Trigger Extended Properties", DbObjectType.DdlTrigger, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForDatabaseTrigger2005;
		}
	}
}
