namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The logins mapped to the users (the older reader provider's); no catalog query of its own here, so it does not run.
	/// </summary>
	internal class LoginMappingsReader : CatalogDetailsReader
	{
		public LoginMappingsReader()
			: base("Login Mappings")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
