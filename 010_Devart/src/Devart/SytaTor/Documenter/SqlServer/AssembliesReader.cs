namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The CLR assemblies of the database (the older reader provider's).
	/// </summary>
	internal class AssembliesReader : CatalogObjectsReader
	{
		public AssembliesReader()
			: base("Assemblies", DbObjectType.Assembly)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Assembly;
		}
	}
}
