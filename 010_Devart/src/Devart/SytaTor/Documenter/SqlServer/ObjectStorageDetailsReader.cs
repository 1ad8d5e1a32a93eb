namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The partitions and compression of the tables or views; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ObjectStorageDetailsReader : CatalogDetailsReader
	{
		public ObjectStorageDetailsReader(DbObjectType objectType)
			: base("Storage Details of " + objectType)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
