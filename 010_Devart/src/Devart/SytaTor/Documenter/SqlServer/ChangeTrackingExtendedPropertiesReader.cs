namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the change tracking; no catalog query of its own here.
	/// </summary>
	internal class ChangeTrackingExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public ChangeTrackingExtendedPropertiesReader()
			: base("Change Tracking Extended Properties", DbObjectType.Table, null)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
