/*
 * Sets up the database role editor's pages. The base General entry gets the role page type and
 * image. Owned schemas, role members and object privileges pages are added, the first and last
 * with help keywords. Reload refreshes the owned schemas page after the base reload, and saving
 * lets that page add its changed schemas to the object lists.
 */
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;
using tNkA;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Database role editor: General page plus owned schemas, role members and object
	/// permissions pages, keyed by the names the role editor control registers. The members are
	/// edited on the role itself.
	/// </summary>
	internal class SqlRoleSecurityEditor : SqlDbPrincipalSecurityEditor
	{
		public SqlRoleSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo item;

			item = this.EditorPages["General"];
			item.EditorPageType = typeof(SqlRoleEditorGeneralPage);
			item.ImageId = 1403;
			item = new EditorPageInfo("OwnedSchemas", SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpOwnedSchemas_Text, 1040, typeof(SqlEditorOwnedSchemasPage));
			item.HelpKeyword = EditorPageHelpKeywords.OwnedSchemasPage;
			// This key is read back in Reload and AddAditionalObjects, so all three places must
			// use the same string.
			EditorPages.Add("OwnedSchemas", item);
			item = new EditorPageInfo("RoleMembers", SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpRoleMembers_Text, 1400, typeof(SqlRoleMembersPage));
			EditorPages.Add("RoleMembers", item);
			item = new EditorPageInfo("ObjectPrivileges", SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpObject_Text, 1406, typeof(SqlObjectPrivilegeEditorPage));
			item.HelpKeyword = EditorPageHelpKeywords.ObjectPrivilegesPage;
			EditorPages.Add("ObjectPrivileges", item);
		}

		public override void Reload(IDbObject dbObject, bool reDescribe)
		{
			base.Reload(dbObject, reDescribe);
			// Runs only after the base reload has returned.
			ReloadPage("OwnedSchemas");
		}

		protected override void AddAditionalObjects(List<IDbObject> changedObjects, List<IDbObject> originalObjects, IOptionGroup options)
		{
			SqlEditorOwnedSchemasPage schemasPage = this.EditorPages["OwnedSchemas"].EditorPage as SqlEditorOwnedSchemasPage;
			// A page that was never created adds nothing.
			if (schemasPage != null)
				schemasPage.AppendModifiedObjects(originalObjects, changedObjects);
		}
	}
}
