using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Asks what a link holds beside its database: the working folder the scripts go to and the
  /// workflow (each developer on a database of their own, or one shared database).
  /// </summary>
  internal class LinkDatabaseForm : Form
  {
    private readonly TextBox folder;
    private readonly ComboBox workflow;

    public LinkDatabaseForm(string database)
    {
      Text = "Link Database to Source Control - " + database;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = false;
      MaximizeBox = false;
      ClientSize = new Size(420, 150);
      folder = new TextBox { Name = "folder", Location = new Point(12, 34), Width = 396 };
      workflow = new ComboBox { Name = "workflow", Location = new Point(12, 86), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
      workflow.Items.AddRange(new object[] { DatabaseDevelopmentModelType.Dedicated, DatabaseDevelopmentModelType.Shared });
      workflow.SelectedIndex = 0;
      Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 116) };
      Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 116) };
      Controls.AddRange(new Control[] { new Label { Text = "Working folder:", Location = new Point(12, 14), AutoSize = true }, folder, new Label { Text = "Workflow:", Location = new Point(12, 66), AutoSize = true }, workflow, ok, cancel });
      AcceptButton = ok;
      CancelButton = cancel;
    }

    /// <summary>
    /// The working folder; null when none is given.
    /// </summary>
    public string Folder
    {
      get { return string.IsNullOrEmpty(folder.Text) ? null : folder.Text; }
    }

    public DatabaseDevelopmentModelType Workflow
    {
      get { return (DatabaseDevelopmentModelType) workflow.SelectedItem; }
    }
  }
}
