namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The reader the object readers depend on (their common dependency key); the objects themselves are read by the readers of each kind, so it does not run.
	/// </summary>
	internal class ObjectsReader : CatalogDetailsReader
	{
		public ObjectsReader()
			: base("Objects")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
