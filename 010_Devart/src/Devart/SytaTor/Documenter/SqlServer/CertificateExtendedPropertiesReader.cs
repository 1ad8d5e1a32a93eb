using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the certificates (class 25).
	/// </summary>
	internal class CertificateExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public CertificateExtendedPropertiesReader()
			: base(DbObjectType.Certificate, Queries.ExtendedPropertiesForCertificate)
		{
		}
	}
}
