namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The DDL triggers of the database.
	/// </summary>
	internal class DatabaseTriggersReader : CatalogObjectsReader
	{
		public DatabaseTriggersReader()
			: base("Database Triggers", DbObjectType.DdlTrigger)
		{
		}

		protected override string SelectQuery()
		{
			return IsAzure() ? Queries.DatabaseTriggersAzure : Queries.DatabaseTriggers2005;
		}
	}
}
