/*
 * Sets up the login editor's pages and extends its script and save steps. The base General entry
 * gets the login page type and image, and user mapping, server roles and server permissions pages
 * are added under fixed keys. Building the alter script appends the mapping page's statements
 * after the base script. Saving lets the server roles page add its changes to the object lists.
 */
using System.Collections.Generic;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Login editor: General page plus user mapping, server roles and server permissions pages,
	/// keyed by the names the login editor control registers. The users mapped to the login are
	/// scripted after the login itself.
	/// </summary>
	internal class SqlLoginSecurityEditor : SqlDbPrincipalSecurityEditor
	{
		public SqlLoginSecurityEditor(IIocContainer container) : base(container)
		{
			EditorPageInfo item;

			item = this.EditorPages["General"];
			item.EditorPageType = typeof(SqlLoginEditorGeneralPage);
			item.ImageId = 1414;
			// "UserMapping" and "ServerRoles" are looked up again below, so renaming either key
			// here needs the same change there.
			item = new EditorPageInfo("UserMapping", SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpUserMapping_Text, 1400, typeof(UI.SqlUserMappingPage));
			EditorPages.Add("UserMapping", item);
			item = new EditorPageInfo("ServerRoles", SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpServerRolesMapping_Text, 1403, typeof(SqlLoginRoleMembershipPage));
			EditorPages.Add("ServerRoles", item);
			item = new EditorPageInfo("ServerPermissions", SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpServerPermissions_Text, 1401, typeof(SqlLoginPermissionsPage));
			EditorPages.Add("ServerPermissions", item);
		}

		public override string GetCurrentAlterText(bool toUpdateDatabase)
		{
			StringBuilder script = new StringBuilder(base.GetCurrentAlterText(toUpdateDatabase));
			// EditorPage is null for a page never created; only the base script is then returned.
			UI.SqlUserMappingPage mappingPage = this.EditorPages["UserMapping"].EditorPage as UI.SqlUserMappingPage;
			if (mappingPage != null && ComparisonService != null)
			{
				// Writes into the same builder, so mapping statements come after the base text.
				// SynchronizationOptions must be an ISchemaComparisonOptions, or the cast throws.
				mappingPage.GetAlterScript(script, (ISchemaComparisonOptions)SynchronizationOptions);
			}
			return script.ToString();
		}

		protected override void AddAditionalObjects(List<IDbObject> changedObjects, List<IDbObject> originalObjects, IOptionGroup options)
		{
			SqlLoginRoleMembershipPage rolesPage = this.EditorPages["ServerRoles"].EditorPage as SqlLoginRoleMembershipPage;
			// A roles page that was never created adds nothing to either list.
			if (rolesPage != null)
				rolesPage.AppendModifiedObjects(originalObjects, changedObjects);
		}
	}
}
