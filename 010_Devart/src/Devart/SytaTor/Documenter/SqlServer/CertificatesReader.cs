namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The certificates of the database.
	/// </summary>
	internal class CertificatesReader : CatalogObjectsReader
	{
		public CertificatesReader()
			: base("Certificates", DbObjectType.Certificate)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Certificate;
		}
	}
}
