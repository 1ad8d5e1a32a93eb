namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The change tracking of the tables; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ChangeTrackingReader : CatalogDetailsReader
	{
		public ChangeTrackingReader()
			: base("Change Tracking")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
