/*
 * Provides the database-level security editor control, which fills its parent and builds a
 * SqlDatabaseSecurityEditor bound to itself and the shared security manager. SelectCollectionNode
 * passes a chosen collection node to NodeCollectionSelected subscribers. Dispose releases the
 * components container created in InitializeComponent.
 */
#nullable disable
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using System;
using System.ComponentModel;
using tNkA;
using System.Windows.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlDatabaseSecurityEditorControl : DbSecurityEditorControl
  {
    public event EventHandler<NodeEventArgs> NodeCollectionSelected;

    private Container components = (Container) null;

    public SqlDatabaseSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
      : base(container, securityManager)
    {
      InitializeComponent();
    }

    protected override DbSecurityEditor CreateObjectEditor()
    {
      return new SqlDatabaseSecurityEditor(IocContainer)
      {
        SecurityManager = securityManager,
        EditorControl = this
      };
    }

    public void SelectCollectionNode(INode node)
    {
      // With no subscribers the call does nothing. Otherwise the event is raised with a null
      // hierarchy and only the node.
      if (NodeCollectionSelected == null)
        return;
      NodeCollectionSelected((object) this, new NodeEventArgs((IHierarchy) null, node));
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
      this.components = new Container();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.SuspendLayout();

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Name = "SqlDatabaseSecurityEditor";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
