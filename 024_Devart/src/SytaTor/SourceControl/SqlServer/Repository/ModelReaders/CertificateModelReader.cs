/*
 * Reads certificates from sys.certificates with their owner's name, ordered by name, and fills an
 * SqlCertificateModel from each row before the inherited Read takes over.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using System.Globalization;

    internal class CertificateModelReader : CG3F
    {
 public CertificateModelReader() : base("Certificate") 
 {
 }

 public override string GetQuery(string schema)
 {
 return
 @"
SELECT
  c.name,
  p.name AS owner,
  c.is_active_for_begin_dialog,
  c.start_date,
  c.expiry_date,
  c.subject,
  c.issuer_name,
  c.pvt_key_encryption_type,
  c.cert_serial_number,
  c.thumbprint
FROM sys.certificates AS c
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = c.principal_id
ORDER BY c.name";
 }

 public override void Read(IDataReader d) 
 {
 var cert = new SqlCertificateModel(new ObjectModelName(this.Context.NameConverter), this.oGBa());
 cert.IsBeginDialog = (bool)d.GetBoolean(d.GetOrdinal("is_active_for_begin_dialog"));
 cert.Subject = d.GetString(d.GetOrdinal("subject"));
 // Both dates are stored as invariant-culture strings, so the text does not depend on the
 // machine's regional settings.
 cert.StartDate = d.GetDateTime(d.GetOrdinal("start_date")).ToString(CultureInfo.InvariantCulture);
 cert.ExpiryDate = d.GetDateTime(d.GetOrdinal("expiry_date")).ToString(CultureInfo.InvariantCulture);
 cert.IssuerName = d.GetString(d.GetOrdinal("issuer_name"));
 cert.KeyEncryptionType = d.GetString(d.GetOrdinal("pvt_key_encryption_type"));
 cert.SerialNumber = d.GetString(d.GetOrdinal("cert_serial_number"));
 // The binary thumbprint becomes upper-case hex pairs joined by hyphens, so the bytes 0x1A and
 // 0x2B give "1A-2B".
 var thumbPrint = d.GetValue(d.GetOrdinal("thumbprint"));
 cert.ThumbPrint = System.BitConverter.ToString((byte[])thumbPrint);
 base.Read(cert, d);
 }
 }
}
