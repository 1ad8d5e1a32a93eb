namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The server's full-text search settings; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class ServerSearchReader : CatalogDetailsReader
	{
		public ServerSearchReader()
			: base("Server Full-Text Search")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
