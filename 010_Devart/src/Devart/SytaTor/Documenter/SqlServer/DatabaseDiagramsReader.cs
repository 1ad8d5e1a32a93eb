namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database diagrams (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class DatabaseDiagramsReader : CatalogDetailsReader
	{
		public DatabaseDiagramsReader()
			: base("Database Diagrams")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
