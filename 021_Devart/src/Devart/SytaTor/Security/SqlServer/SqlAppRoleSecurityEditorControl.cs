/*
 * Builds the tabbed security editor for an application role. The constructor creates the Owned
 * Schemas and Object Permissions pages, replaces their designer captions with resource strings,
 * registers them and the inherited General page under keys, and creates a command helper.
 * UpdateTabPages decides which pages appear for the current object. It drops General and Owned
 * Schemas for a principal group, puts them back at the front otherwise, and enables Owned Schemas
 * only on newer servers. CreateObjectEditor returns a SqlAppRoleSecurityEditor wired to this
 * control and the shared security manager.
 */
#nullable disable
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using System;
using System.ComponentModel;
using tNkA;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlAppRoleSecurityEditorControl : DbSecurityEditorControl
  {
    #region Designer generated code
    private DevExpress.XtraTab.XtraTabPage tpOwnedSchemas;
    private DevExpress.XtraTab.XtraTabPage tpObject;
    private void InitializeComponent()
    {
      this.tpOwnedSchemas = new DevExpress.XtraTab.XtraTabPage();
      this.tpObject = new DevExpress.XtraTab.XtraTabPage();
      this.tpOwnedSchemas.SuspendLayout();
      this.tpObject.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.Default;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOwnedSchemas,
            this.tpObject});
      // 
      // tpOwnedSchemas
      // 
      this.tpOwnedSchemas.AutoScroll = true;
      this.tpOwnedSchemas.Name = "tpOwnedSchemas";
      this.tpOwnedSchemas.TabIndex = 1;
      this.tpOwnedSchemas.Text = "Owned Schemas";
      // 
      // tpObject
      // 
      this.tpObject.AutoScroll = true;
      this.tpObject.Name = "tpObject";
      this.tpObject.TabIndex = 2;
      this.tpObject.Text = "Object Permissions";
      // 
      // SqlAppRoleSecurityEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlAppRoleSecurityEditorControl";
      this.tpOwnedSchemas.ResumeLayout(false);
      this.tpObject.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public SqlAppRoleSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
      : base(container, securityManager)
    {
      InitializeComponent();
      // Must follow InitializeComponent, because the tab page fields are null until the designer
      // code creates them; it then overwrites the fixed English Text values.
      RegisterCaptions();
      // tpGeneral is not created here; it comes from the base control.
      RegisterTabPage("General", 1416, tpGeneral);
      RegisterTabPage("OwnedSchemas", 1040, tpOwnedSchemas);
      RegisterTabPage("ObjectPrivileges", 1406, tpObject);
      commandHelper = new CommandTargetHelper();
    }

    public override void ShowPrivileges(DbObjects.IDbObject dbObject)
    {
      ((DevExpress.XtraTab.XtraTabControl)tabControl).SelectedTabPage = tpObject;
      // The Object Permissions tab is selected first, then the base class is left to show the
      // privileges.
      base.ShowPrivileges(dbObject);
    }

    public override void UpdateTabPages(DbObjects.DbObject dbObject)
    {
      base.UpdateTabPages(dbObject);
      // A null dbObject fails this type test, so it takes the else branch, which handles null.
      if (dbObject is DbPrincipalGroup)
      {
        RemoveTab(tpGeneral);
        RemoveTab(tpOwnedSchemas);
      }
      else
      {
        // Re-inserting at index 0 and then 1 restores the order General, Owned Schemas after an
        // earlier group object removed both; the Contains checks keep a page from being added
        // twice.
        if (!((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Contains(tpGeneral))
          ((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Insert(0, tpGeneral);
        if (!((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Contains(tpOwnedSchemas))
          ((DevExpress.XtraTab.XtraTabControl)tabControl).TabPages.Insert(1, tpOwnedSchemas);
        // Null leaves the page enabled. Otherwise the server version number is compared with
        // 9000000: 8000000 disables the page and 10000000 enables it.
        tpOwnedSchemas.Enabled = dbObject == null || dbObject.ConnectionSupport.ServerInformation.ServerVersionNumber >= 9000000;
      }
    }

    protected override DbSecurityEditor CreateObjectEditor()
    {
      return new SqlAppRoleSecurityEditor(IocContainer)
      {
        EditorControl = this,
        SecurityManager = securityManager
      };
    }

    private void RegisterCaptions()
    {
      tpOwnedSchemas.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlAppRoleSecurityEditorControl_tpOwnedSchemas_Text;
      tpObject.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlAppRoleSecurityEditorControl_tpObject_Text;
    }
  }
}
