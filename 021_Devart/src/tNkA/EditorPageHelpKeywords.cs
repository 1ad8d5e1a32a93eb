namespace tNkA
{
	/// <summary>
	/// The help keywords of the Security Manager's editor pages.
	/// </summary>
	internal sealed class EditorPageHelpKeywords
	{
		/// <summary>
		/// The General page of an application role.
		/// </summary>
		public static readonly string AppRoleGeneralPage = "Devart.SytaTor.SqlServer.SqlAppRoleEditorGeneralPage";

		/// <summary>
		/// The Owned Schemas page.
		/// </summary>
		public static readonly string OwnedSchemasPage = "Devart.SytaTor.SqlServer.SqlEditorOwnedSchemasPage";

		/// <summary>
		/// The Object Permissions page.
		/// </summary>
		public static readonly string ObjectPrivilegesPage = "Devart.SytaTor.SqlServer.SqlObjectPrivilegeEditorPage";

		/// <summary>
		/// The General page of a database.
		/// </summary>
		public static readonly string DatabaseGeneralPage = "Devart.SytaTor.SqlServer.SqlDatabaseSecurityEditorGeneralPage";

		private EditorPageHelpKeywords()
		{
		}
	}
}
