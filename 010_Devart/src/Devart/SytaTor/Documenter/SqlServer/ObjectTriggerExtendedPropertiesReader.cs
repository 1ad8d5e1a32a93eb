namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the DML triggers; no catalog query of its own here.
	/// </summary>
	internal class ObjectTriggerExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public ObjectTriggerExtendedPropertiesReader()
			: base("Trigger Extended Properties", DbObjectType.Table | DbObjectType.View, DbObjectType.Trigger)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
