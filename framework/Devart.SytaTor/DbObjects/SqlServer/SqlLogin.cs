using System;
using Devart.Shell;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A server login (sys.server_principals, sys.sql_logins). SourceName is the certificate or
	/// asymmetric key a login of that type is mapped from.
	/// </summary>
	public class SqlLogin : DbPrincipal
	{
		public SqlLogin(IIocContainer container, string name, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, null, connectionSupport, serverInformation)
		{
			IsEnabled = true;
			NeedCheckPolicy = true;
		}

		public override string ObjectType => "Login";

		public SqlLoginType LoginType { get; set; }

		public string SourceName { get; set; }

		public string DefaultDatabase { get; set; }

		public string DefaultLanguage { get; set; }

		public bool IsEnabled { get; set; }

		public bool NeedCheckPolicy { get; set; }

		public bool NeedCheckExpiration { get; set; }

		public bool PasswordMustBeChanged { get; set; }

		public string CredentialName { get; set; }

		/// <summary>
		/// The login's current password, which a new one is checked against (OLD_PASSWORD).
		/// </summary>
		public string OldPassword { get; set; }

		/// <summary>
		/// True when Password holds the password's hash (0x...) rather than the password.
		/// </summary>
		public bool IsPasswordHashed { get; set; }

		/// <summary>
		/// The login's security id as hex text ("0x...").
		/// </summary>
		public string SID { get; set; }

		public DateTime? CreateDate { get; set; }

		public bool IsWindowsUser => LoginType == SqlLoginType.Windows;

		public override string GetAlterText(IDbObject original)
		{
			return SqlSecurityScriptBuilder.GetAlterText(this, original);
		}
	}
}
