/*
 * Provides the plain SQL Server security editor control. It registers only the inherited General
 * page, creates a command helper, and builds a SqlSecurityEditor tied to this control and its
 * security manager.
 */
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.UI;

namespace Devart.SytaTor.Security.SqlServer
{
  class SqlSecurityEditorControl : DbSecurityEditorControl
  {
    public SqlSecurityEditorControl(IIocContainer container, ISecurityManager securityManager)
      : base(container, securityManager)
    {
      RegisterTabPage("General", 1040, tpGeneral);
      commandHelper = new CommandTargetHelper();
    }

    protected override DbSecurityEditor CreateObjectEditor()
    {
      return new SqlSecurityEditor(IocContainer)
        {
          SecurityManager = this.securityManager,
          EditorControl = this
        };
    }
  }
}
