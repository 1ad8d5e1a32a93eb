using Devart.Shell;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A database user (sys.database_principals types S, U, G, C, K, E, X); Owner is its
	/// database.
	/// </summary>
	public class SqlUser : DbPrincipal
	{
		public SqlUser(IIocContainer container, string name, string database, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, database, connectionSupport, serverInformation)
		{
		}

		public override string ObjectType => "User";

		public string LoginName { get; set; }

		public string DefaultSchema { get; set; }

		public string DefaultLanguage { get; set; }

		public string CertificateName { get; set; }

		public string AsymmetricKey { get; set; }

		public AutentificationType AutentificationType { get; set; }

		public bool AllowEncryptedValueModifications { get; set; }

		/// <summary>
		/// The old password a password user's new one is checked against (ALTER USER ... OLD_PASSWORD).
		/// </summary>
		public string OldPassword { get; set; }

		/// <summary>
		/// A user of a Windows login or group (types U, G).
		/// </summary>
		public bool IsWindowsUser { get; set; }

		public override string GetAlterText(IDbObject original)
		{
			return SqlSecurityScriptBuilder.GetAlterText(this, original);
		}
	}
}
