/*
 * Builds the tabbed security editor for a database role with Owned Schemas, Role Members and
 * Object Permissions pages after the inherited General page. The constructor localizes captions
 * and registers all four pages. UpdateTabPages removes General and Owned Schemas for a principal
 * group and restores them at indices 0 and 1 otherwise, enabling Owned Schemas only on newer
 * servers. ShowPrivileges switches to Object Permissions, and CreateObjectEditor supplies a
 * SqlRoleSecurityEditor linked to this control.
 */
#nullable disable
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using System;
using System.ComponentModel;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlRoleSecurityEditorControl : DbSecurityEditorControl
  {
    #region Designer generated code

    private DevExpress.XtraTab.XtraTabPage tpOwnedSchemas;
    private DevExpress.XtraTab.XtraTabPage tpObject;
    private DevExpress.XtraTab.XtraTabPage tpRoleMembers;

    private void InitializeComponent()
    {
      this.tpOwnedSchemas = new DevExpress.XtraTab.XtraTabPage();
      this.tpRoleMembers = new DevExpress.XtraTab.XtraTabPage();
      this.tpObject = new DevExpress.XtraTab.XtraTabPage();
      this.tpOwnedSchemas.SuspendLayout();
      this.tpRoleMembers.SuspendLayout();
      this.tpObject.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.Default;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOwnedSchemas,
            this.tpRoleMembers,
            this.tpObject});
      // 
      // tpOwnedSchemas
      // 
      this.tpOwnedSchemas.AutoScroll = true;
      this.tpOwnedSchemas.Name = "tpOwnedSchemas";
      this.tpOwnedSchemas.TabIndex = 1;
      this.tpOwnedSchemas.Text = "Owned Schemas";
      // 
      // tpRoleMembers
      // 
      this.tpRoleMembers.AutoScroll = true;
      this.tpRoleMembers.Name = "tpRoleMembers";
      this.tpRoleMembers.TabIndex = 2;
      this.tpRoleMembers.Text = "Role Members";
      // 
      // tpObject
      // 
      this.tpObject.AutoScroll = true;
      this.tpObject.Name = "tpObject";
      this.tpObject.TabIndex = 3;
      this.tpObject.Text = "Object Permissions";
      // 
      // SqlRoleSecurityEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlRoleSecurityEditorControl";
      this.tpOwnedSchemas.ResumeLayout(false);
      this.tpRoleMembers.ResumeLayout(false);
      this.tpObject.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public SqlRoleSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
      : base(container, securityManager)
    {
      InitializeComponent();
      RegisterCaptions();
      RegisterTabPage("General", 1403, tpGeneral);
      RegisterTabPage("OwnedSchemas", 1040, tpOwnedSchemas);
      RegisterTabPage("RoleMembers", 1403, tpRoleMembers);
      RegisterTabPage("ObjectPrivileges", 1406, tpObject);
      commandHelper = new CommandTargetHelper();
    }

    public override void ShowPrivileges(IDbObject dbObject)
    {
      ((DevExpress.XtraTab.XtraTabControl)tabControl).SelectedTabPage = tpObject;
      base.ShowPrivileges(dbObject);
    }

    public override void UpdateTabPages(DbObjects.DbObject dbObject)
    {
      base.UpdateTabPages(dbObject);
      // Role Members and Object Permissions stay visible for groups; only the first two pages are
      // removed.
      if (dbObject is DbPrincipalGroup)
      {
        RemoveTab(tpGeneral);
        RemoveTab(tpOwnedSchemas);
      }
      else
      {
        // Inserting General at 0 before Owned Schemas at 1 gives the order General, Owned Schemas,
        // then the remaining pages; the Contains checks prevent duplicates on repeated calls.
        if (!((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Contains(tpGeneral))
          ((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Insert(0, tpGeneral);
        if (!((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Contains(tpOwnedSchemas))
          ((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Insert(1, tpOwnedSchemas);
        // A null object keeps the page enabled. A version number of 8000000 is below 9000000 and
        // disables it.
        tpOwnedSchemas.Enabled = dbObject == null || dbObject.ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000;
      }
    }

    protected override DbSecurityEditor CreateObjectEditor()
    {
      return new SqlRoleSecurityEditor(IocContainer)
      {
        SecurityManager = securityManager,
        EditorControl = this
      };
    }

    private void RegisterCaptions()
    {
      tpOwnedSchemas.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpOwnedSchemas_Text;
      tpObject.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpObject_Text;
      tpRoleMembers.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlRoleSecurityEditorControl_tpRoleMembers_Text;
    }
  }
}
