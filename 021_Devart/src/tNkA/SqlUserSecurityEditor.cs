using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;

namespace tNkA
{
	/// <summary>
	/// User editor: General page plus role membership, owned schemas and object permissions
	/// pages, keyed by the names the user editor control registers.
	/// </summary>
	internal class SqlUserSecurityEditor : SqlDbPrincipalSecurityEditor
	{
		public SqlUserSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo item;

			item = this.EditorPages["General"];
			item.EditorPageType = typeof(SqlUserEditorGeneralPage);
			item.ImageId = 1400;
			item = new EditorPageInfo("PageRoles", SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpRole_Text, 1403, typeof(SqlUserRoleMembershipPage));
			EditorPages.Add("PageRoles", item);
			item = new EditorPageInfo("OwnedSchemas", SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpOwnedSchemas_Text, 1040, typeof(SqlEditorOwnedSchemasPage));
			item.HelpKeyword = EditorPageHelpKeywords.OwnedSchemasPage;
			EditorPages.Add("OwnedSchemas", item);
			item = new EditorPageInfo("ObjectPrivileges", SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpObject_Text, 1406, typeof(SqlObjectPrivilegeEditorPage));
			item.HelpKeyword = EditorPageHelpKeywords.ObjectPrivilegesPage;
			EditorPages.Add("ObjectPrivileges", item);
		}

		public override void Reload(IDbObject dbObject, bool reDescribe)
		{
			base.Reload(dbObject, reDescribe);
			// Role membership and owned schemas depend on the reloaded user.
			ReloadPage("PageRoles");
			ReloadPage("OwnedSchemas");
		}

		protected override void AddAditionalObjects(List<IDbObject> changedObjects, List<IDbObject> originalObjects, IOptionGroup options)
		{
			// A page that was never shown holds no change.
			SqlUserRoleMembershipPage rolesPage = this.EditorPages["PageRoles"].EditorPage as SqlUserRoleMembershipPage;
			if (rolesPage != null && rolesPage.UserRolesMap != null)
				rolesPage.AppendModifiedObjects(originalObjects, changedObjects);
			SqlEditorOwnedSchemasPage schemasPage = this.EditorPages["OwnedSchemas"].EditorPage as SqlEditorOwnedSchemasPage;
			if (schemasPage != null)
				schemasPage.AppendModifiedObjects(originalObjects, changedObjects);
		}
	}
}
