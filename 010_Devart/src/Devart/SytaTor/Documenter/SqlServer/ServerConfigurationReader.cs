/*
 * Reads the server's configuration options as catalog details, with one query per server
 * generation.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The server's configuration options (sys.configurations).
	/// </summary>
	internal class ServerConfigurationReader : CatalogDetailsReader
	{
		public ServerConfigurationReader()
			: base("Server Configuration")
		{
		}

		protected override string SelectQuery()
		{
			// The 2000 query serves every server that fails the 2005 test.
			return IsSql2005() ? Queries.ServerConfigurationOptions : Queries.Server2000ConfigurationOptions;
		}
	}
}
