namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The users mapped to the certificates (read with the users), so it does not run.
	/// </summary>
	internal class CertificateUsersReader : CatalogDetailsReader
	{
		public CertificateUsersReader()
			: base("Certificate Users")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
