namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the default objects.
	/// </summary>
	internal class DefaultExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public DefaultExtendedPropertiesReader()
			: base("Default Extended Properties", DbObjectType.Default, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForDefaults2005;
		}
	}
}
