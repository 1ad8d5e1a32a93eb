/*
 * Provides the application role editor. It sets the General page type and adds Owned Schemas and
 * Object Privileges pages. On reload it refreshes the owned schemas page, and it adds that page's
 * modified objects to the comparison lists so that generated scripts include schema ownership
 * changes.
 */
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;
using Devart.Shell;
using Devart.Shell.Integration;
using Devart.Shell.UI.Forms;
using System.Collections.Generic;
using System.Windows.Forms;

namespace tNkA
{
	internal class SqlAppRoleSecurityEditor : SqlDbPrincipalSecurityEditor
	{
        public SqlAppRoleSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo item;

			// The General page entry is reused from the base editor, with only its page type,
			// image and help keyword replaced.
			item = this.EditorPages["General"];
			item.EditorPageType = typeof(SqlAppRoleEditorGeneralPage);
			item.ImageId = 1416;
			item.HelpKeyword = EditorPageHelpKeywords.AppRoleGeneralPage;
			item = new EditorPageInfo("OwnedSchemas", SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpOwnedSchemas_Text, 1040, typeof(SqlEditorOwnedSchemasPage));
			item.HelpKeyword = EditorPageHelpKeywords.OwnedSchemasPage;
			EditorPages.Add("OwnedSchemas", item);
			item = new EditorPageInfo("ObjectPrivileges", SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpObject_Text, 1406, typeof(SqlObjectPrivilegeEditorPage));
			item.HelpKeyword = EditorPageHelpKeywords.ObjectPrivilegesPage;
			EditorPages.Add("ObjectPrivileges", item);
		}

		public override void Reload(IDbObject dbObject, bool reDescribe)
		{
			base.Reload(dbObject, reDescribe);
			// Owned Schemas is reloaded after the base reload, because ReloadPage skips it while
			// it is the active page.
			ReloadPage("OwnedSchemas");
		}

		protected override void AddAditionalObjects(List<IDbObject> changedObjects, List<IDbObject> originalObjects, IOptionGroup options)
		{
			// If the Owned Schemas page was never created, nothing is added to the lists.
			SqlEditorOwnedSchemasPage sqlAddPage = this.EditorPages["OwnedSchemas"].EditorPage as SqlEditorOwnedSchemasPage;
			if (sqlAddPage != null)
				sqlAddPage.AppendModifiedObjects(originalObjects, changedObjects);
		}
	}
}
