namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The objects the tables, views or functions depend on (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ObjectDependenciesReader : CatalogDetailsReader
	{
		public ObjectDependenciesReader(DbObjectType objectType)
			: base("Dependencies of " + objectType)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
