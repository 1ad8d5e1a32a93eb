/*
 * Builds the tabbed security editor for a server login with User Mapping, Server Roles and Server
 * Permissions pages alongside the inherited General page. UpdateTabPages reads two server flags
 * and the object's type. It then calls DisplayTabPage once per page, removing the page or
 * inserting it at a fixed position. CreateObjectEditor returns a SqlLoginSecurityEditor tied to
 * this control and the shared security manager.
 */
#nullable disable
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
  internal class SqlLoginSecurityEditorControl : DbSecurityEditorControl
  {
    private DevExpress.XtraTab.XtraTabPage tpUserMapping;
    private DevExpress.XtraTab.XtraTabPage tpServerRolesMapping;
    private DevExpress.XtraTab.XtraTabPage tpServerPermissions;
    private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer) null;

    public SqlLoginSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
      : base(container, securityManager)
    {
      InitializeComponent();
      RegisterCaptions();
      commandHelper = new CommandTargetHelper();
      // Only the image index is set for General; it is not passed to RegisterTabPage here.
      tpGeneral.ImageIndex = ServiceManager.Images.GetImageIndex(1414);
      RegisterTabPage("UserMapping", 1400, tpUserMapping);
      RegisterTabPage("ServerRoles", 1403, tpServerRolesMapping);
      RegisterTabPage("ServerPermissions", 1401, tpServerPermissions);
    }

    public override void UpdateTabPages(DbObjects.DbObject dbObject)
    {
      base.UpdateTabPages(dbObject);
      // dbObject.ServerInformation is read without a null check, so this method needs a non-null
      // dbObject.
      bool boolProperty = (bool) ((IPropertyProvider) dbObject.ServerInformation).GetProperty("IsSqlAzure");
      bool showPermissions = dbObject is DbPrincipalGroup;
      // The non-short-circuit | evaluates both sides. Permissions show when the server reports
      // SupportsServerPrivileges or when the object is a group.
      bool general = ((IPropertyProvider) dbObject.ServerInformation).IsPropertySupported("SupportsServerPrivileges") | showPermissions;
      // Index -1 appends the page at the end instead of inserting it.
      DisplayTabPage(tpServerPermissions, general, -1);
      bool condition = !showPermissions;
      // The calls run in order 0, 1, 2 so the indices line up. For a non-group on a non-Azure
      // server without privilege support, General lands at 0, User Mapping at 1, Server Roles at
      // 2, and Permissions is removed. For a group on Azure, only Permissions remains.
      DisplayTabPage(tpGeneral, condition, 0);
      bool conditionMapping = !showPermissions && !boolProperty;
      DisplayTabPage(tpUserMapping, conditionMapping, 1);
      bool servRoles = !boolProperty;
      DisplayTabPage(tpServerRolesMapping, servRoles, 2);
    }

    /// <summary>
    /// A false flag removes the page. A true flag adds it only when it is absent, at pageIndex if
    /// that is non-negative or else at the end.
    /// </summary>
    private void DisplayTabPage(
      DevExpress.XtraTab.XtraTabPage tabPage,
      bool general,
      int pageIndex = -1)
    {
      if (!general)
      {
        RemoveTab(tabPage);
      }
      else
      {
        if (((DevExpress.XtraTab.XtraTabControl) tabControl).TabPages.Contains(tabPage))
          return;
        if (pageIndex >= 0)
          ((DevExpress.XtraTab.XtraTabControl) tabControl).TabPages.Insert(pageIndex, tabPage);
        else
          ((DevExpress.XtraTab.XtraTabControl) tabControl).TabPages.Add(tabPage);
      }
    }

    protected override DbSecurityEditor CreateObjectEditor()
    {
      return new SqlLoginSecurityEditor(IocContainer)
      {
        SecurityManager = securityManager,
        EditorControl = this
      };
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    #region Designer generated code
    private void InitializeComponent()
    {
      this.tpUserMapping = new DevExpress.XtraTab.XtraTabPage();
      this.tpServerRolesMapping = new DevExpress.XtraTab.XtraTabPage();
      this.tpServerPermissions = new DevExpress.XtraTab.XtraTabPage();
      this.tpUserMapping.SuspendLayout();
      this.tpServerRolesMapping.SuspendLayout();
      this.tpServerPermissions.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.Default;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpUserMapping,
            this.tpServerRolesMapping,
            this.tpServerPermissions});
      // 
      // tpUserMapping
      // 
      this.tpUserMapping.AutoScroll = true;
      this.tpUserMapping.Name = "tpUserMapping";
      this.tpUserMapping.TabIndex = 2;
      this.tpUserMapping.Text = "User Mapping";
      // 
      // tpServerRolesMapping
      // 
      this.tpServerRolesMapping.AutoScroll = true;
      this.tpServerRolesMapping.Name = "tpServerRolesMapping";
      this.tpServerRolesMapping.TabIndex = 3;
      this.tpServerRolesMapping.Text = "Server Roles";

      this.tpServerPermissions.AutoScroll = true;
      this.tpServerPermissions.Name = "tpServerPermissions";
      this.tpServerPermissions.TabIndex = 4;
      this.tpServerPermissions.Text = "Server Permissions";
      // 
      // SqlLoginSecurityEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlLoginSecurityEditor";
      this.tpUserMapping.ResumeLayout(false);
      this.tpServerRolesMapping.ResumeLayout(false);
      this.tpServerPermissions.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private void RegisterCaptions()
    {
      tpUserMapping.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpUserMapping_Text;
      tpServerRolesMapping.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpServerRolesMapping_Text;
      tpServerPermissions.Text = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginSecurityEditorControl_tpServerPermissions_Text;
    }
  }
}
