/*
 * Hosts the tabbed control used to edit a SQL user. It registers role, owned schema and object
 * permission tabs, and shows or hides tabs depending on whether the edited object is a single
 * principal or a group. It also creates a SqlUserSecurityEditor that shares its security manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security;
using Devart.SytaTor.UI.Forms;
using Devart.SytaTor.SqlServer;
using Devart.Shell.Data;
using Devart.Shell.UI.Forms;
using Devart.SytaTor.Security.SqlServer;
using Devart.Shell.Common;
using DevExpress.XtraTab;
using Devart.Shell.UI;
using tNkA;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Represents the control for the editing of the Sql user.
	/// </summary>
	public class SqlUserSecurityEditorControl : DbSecurityEditorControl
	{
        public SqlUserSecurityEditorControl(Devart.Shell.IIocContainer container, ISecurityManager securityManager)
            : base(container, securityManager)
		{
			InitializeComponent();
			InitStrings();

			commandHelper = new CommandTargetHelper();

			// Each tab is registered under a page key with an image id.
			RegisterTabPage("PageRoles", 1403, tpRole);

			RegisterTabPage("OwnedSchemas", 1040, tpOwnedSchemas);
			RegisterTabPage("ObjectPrivileges", 1406, tpObject);
		}

		/// <summary>
		/// Selects a PrivilegesTree tab and calls ShowPrivileges method.
		/// </summary>
		public override void ShowPrivileges(IDbObject dbObject)
		{
			// The Object Permissions tab is selected first, so the privileges are shown on a
			// visible page.
			tabControl.SelectedTabPage = tpObject;
			base.ShowPrivileges(dbObject);
		}

		public override void UpdateTabPages(DbObject dbObject)
		{
			base.UpdateTabPages(dbObject);
			// Groups lose the General and Owned Schemas tabs. Single objects get them back at
			// positions 0 and 1, and the Contains checks stop them from being added twice.
			if (dbObject is DbPrincipalGroup)
			{
				this.RemoveTab(tpGeneral);
				this.RemoveTab(tpOwnedSchemas);
			}
			else
			{
				if (!this.tabControl.TabPages.Contains(tpGeneral))
				{
					this.tabControl.TabPages.Insert(0, tpGeneral);
				}
				if (!this.tabControl.TabPages.Contains(tpOwnedSchemas))
				{
					this.tabControl.TabPages.Insert(1, tpOwnedSchemas);
				}
				// A null object enables both tabs. System objects disable object permissions, and
				// a server version number below 9000000 disables owned schemas.
				tpObject.Enabled = (dbObject == null || !dbObject.IsSystem);
				tpOwnedSchemas.Enabled = (dbObject == null ||
					!((dbObject.ConnectionSupport.ServerInformation.ServerVersionNumber < 9000000)));
				tabControl.Invalidate();
			}
		}
		
		protected override DbSecurityEditor CreateObjectEditor()
		{
			SqlUserSecurityEditor editor;
			editor = new SqlUserSecurityEditor(IocContainer);
			// The editor uses the same security manager as this control and points back to it.
			editor.SecurityManager = securityManager;
			editor.EditorControl = this;
			return editor;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tpOwnedSchemas = new DevExpress.XtraTab.XtraTabPage();
			this.tpRole = new DevExpress.XtraTab.XtraTabPage();
			this.tpObject = new DevExpress.XtraTab.XtraTabPage();
			this.tpOwnedSchemas.SuspendLayout();
			this.tpRole.SuspendLayout();
			this.tpObject.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.Default;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOwnedSchemas,
            this.tpRole,
            this.tpObject});
			// 
			// tpOwnedSchemas
			// 
			this.tpOwnedSchemas.AutoScroll = true;
			this.tpOwnedSchemas.Name = "tpOwnedSchemas";
			this.tpOwnedSchemas.TabIndex = 1;
			this.tpOwnedSchemas.Text = "Owned Schemas";
			// 
			// tpRole
			// 
			this.tpRole.AutoScroll = true;
			this.tpRole.Name = "tpRole";
			this.tpRole.TabIndex = 2;
			this.tpRole.Text = "Role Membership";
			// 
			// tpObject
			// 
			this.tpObject.AutoScroll = true;
			this.tpObject.Name = "tpObject";
			this.tpObject.TabIndex = 3;
			this.tpObject.Text = "Object Permissions";
			// 
			// SqlUserSecurityEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SqlUserSecurityEditorControl";
			this.tpOwnedSchemas.ResumeLayout(false);
			this.tpRole.ResumeLayout(false);
			this.tpObject.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void InitStrings()
		{
			tpOwnedSchemas.Text = SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpOwnedSchemas_Text;
			tpRole.Text = SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpRole_Text;
			tpObject.Text = SqlSecurityManagerRes.SqlUserSecurityEditorControl_tpObject_Text;
		}
        private XtraTabPage tpOwnedSchemas;
        private XtraTabPage tpRole;
        private XtraTabPage tpObject;
    }
}
