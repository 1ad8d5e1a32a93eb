namespace tNkA
{
	/// <summary>
	/// The help keywords of the Security Manager's editor pages.
	/// </summary>
	internal sealed class VNkc
	{
		/// <summary>
		/// The General page of an application role.
		/// </summary>
		public static readonly string RN8R = "Devart.SytaTor.SqlServer.SqlAppRoleEditorGeneralPage";

		/// <summary>
		/// The Owned Schemas page.
		/// </summary>
		public static readonly string EN8r = "Devart.SytaTor.SqlServer.SqlEditorOwnedSchemasPage";

		/// <summary>
		/// The Object Permissions page.
		/// </summary>
		public static readonly string cN8M = "Devart.SytaTor.SqlServer.SqlObjectPrivilegeEditorPage";

		/// <summary>
		/// The General page of a database.
		/// </summary>
		public static readonly string hNkP = "Devart.SytaTor.SqlServer.SqlDatabaseSecurityEditorGeneralPage";

		private VNkc()
		{
		}
	}
}
