/*
 * Gives the fixed English texts of the SQL Server tools as static properties. They serve as
 * messages, captions, option names and wizard headings. Each getter returns the same literal every
 * time.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the SQL Server tools.
	/// </summary>
	public static class MsSqlSR
	{
		public static string CannotCreateScriptsFolderOnSingleUserDatabase { get { return "The database is in single-user mode: a snapshot or scripts folder cannot be made of it."; } }

		public static string UnsupportedSqlServerVersionForScriptFolder { get { return "A snapshot or scripts folder can be made only of a database on SQL Server 2005 or later."; } }

		public static string DacError { get { return "The source and the target are the same database: choose another one."; } }

		public static string SchemaComparison_DecryptEncryptedObjects { get { return "Decrypt encrypted objects"; } }

		public static string SqlGenerateScriptAsOptionPage { get { return "Generate Script As"; } }

		/// <summary>
		/// Holds the composite-format item {0}. For example, string.Format with dbo.Orders gives:
		/// Foreign keys of table dbo.Orders are not enforced on this server.
		/// </summary>
		public static string ForeignKeysNotEnforced { get { return "Foreign keys of table {0} are not enforced on this server."; } }

		public static string SchemaExport_ScriptUseDatabaseShortDescription { get { return "Adds a USE statement for the database at the start of the script."; } }

		public static string WarningExecuteToSchema { get { return "The script runs in the selected database, whatever database the script names."; } }

		public static string CommandLineProvider_IndexManagerOperationDescription { get { return "Analyzes the fragmentation of the indexes of a database and fixes them."; } }

		/// <summary>
		/// Names the overview, wait statistics and top queries as the only monitor parts shown for
		/// Azure SQL Database.
		/// </summary>
		public static string MonitorNotSupportAzure { get { return "The monitor shows the server's overview, wait statistics and top queries only: the other boards are not supported for Azure SQL Database."; } }

		/// <summary>
		/// This caption and the other Details captions end without a name or colon, unlike the
		/// Selected and Summary captions.
		/// </summary>
		public static string AppRoleDetails { get { return "Application role details for"; } }

		public static string CreateNewAppRole { get { return "New Application Role"; } }

		public static string CreateNewLogin { get { return "New Login"; } }

		public static string CreateNewSchema { get { return "New Schema"; } }

		/// <summary>
		/// Written in angle brackets, unlike every other caption here.
		/// </summary>
		public static string DatabaseLanguage { get { return "<database language>"; } }

		public static string DetailsFor { get { return "Details for"; } }

		public static string LoginDetails { get { return "Login details for"; } }

		public static string Principal { get { return "Principal"; } }

		public static string RoleDetails { get { return "Role details for"; } }

		public static string SchemaDetails { get { return "Schema details for"; } }

		public static string SelectedAppRoles { get { return "Selected application roles"; } }

		public static string SelectedLogins { get { return "Selected logins"; } }

		public static string SelectedRoles { get { return "Selected roles"; } }

		public static string SelectedSchemas { get { return "Selected schemas"; } }

		public static string SelectedUsers { get { return "Selected users"; } }

		/// <summary>
		/// These five captions are named after the five SqlLoginType values that
		/// SqlServerSecurity.ReadLogin assigns: AsymmetricKey, Certificate, External, SqlServer and
		/// Windows.
		/// </summary>
		public static string SqlLoginType_AsymmetricKeyCaption { get { return "Mapped to asymmetric key"; } }

		public static string SqlLoginType_CertificateCaption { get { return "Mapped to certificate"; } }

		public static string SqlLoginType_ExternalCaption { get { return "External provider"; } }

		public static string SqlLoginType_SqlServerCaption { get { return "SQL Server authentication"; } }

		public static string SqlLoginType_WindowsCaption { get { return "Windows authentication"; } }

		/// <summary>
		/// One caption for each of the seven user kinds named in these properties, from external
		/// users to SQL users without a login.
		/// </summary>
		public static string SqlUserType_ExternalUserCaption { get { return "External user"; } }

		public static string SqlUserType_FromAsymmetricKeyCaption { get { return "User mapped to an asymmetric key"; } }

		public static string SqlUserType_FromCertificateCaption { get { return "User mapped to a certificate"; } }

		public static string SqlUserType_WindowsUserCaption { get { return "Windows user"; } }

		public static string SqlUserType_WithLoginCaption { get { return "SQL user with login"; } }

		public static string SqlUserType_WithPasswordCaption { get { return "SQL user with password"; } }

		public static string SqlUserType_WithoutLoginCaption { get { return "SQL user without login"; } }

		/// <summary>
		/// Each Summary caption ends with the plural kind of object it covers.
		/// </summary>
		public static string SummaryForAppRoles { get { return "Summary for application roles"; } }

		public static string SummaryForLogins { get { return "Summary for logins"; } }

		public static string SummaryForRoles { get { return "Summary for roles"; } }

		public static string SummaryForSchemas { get { return "Summary for schemas"; } }

		public static string SummaryForUsers { get { return "Summary for users"; } }
	}
}
