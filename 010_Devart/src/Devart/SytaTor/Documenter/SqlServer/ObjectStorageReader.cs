namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The storage of the tables or views (the tables' is read by TablesReader), so it does not run.
	/// </summary>
	internal class ObjectStorageReader : CatalogDetailsReader
	{
		public ObjectStorageReader(DbObjectType objectType)
			: base("Storage of " + objectType)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
