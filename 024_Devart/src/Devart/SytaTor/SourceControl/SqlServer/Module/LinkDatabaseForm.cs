using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Asks what a link holds beside its database: the working folder the scripts go to, the
  /// workflow (each developer on a database of their own, or one shared database) and the
  /// tables whose data goes under source control, as the static-data page
  /// (LinkStaticDataViewModel) lists them.
  /// </summary>
  internal class LinkDatabaseForm : Form
  {
    private readonly TextBox folder;
    private readonly ComboBox workflow;
    private readonly CheckedListBox staticData;
    private readonly LinkStaticDataViewModel staticDataPage;

    public LinkDatabaseForm(string database, LinkStaticDataViewModel staticDataPage)
    {
      this.staticDataPage = staticDataPage;
      Text = "Link Database to Source Control - " + database;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = false;
      MaximizeBox = false;
      ClientSize = new Size(420, 286);
      folder = new TextBox { Name = "folder", Location = new Point(12, 34), Width = 396 };
      workflow = new ComboBox { Name = "workflow", Location = new Point(12, 86), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
      workflow.Items.AddRange(new object[] { DatabaseDevelopmentModelType.Dedicated, DatabaseDevelopmentModelType.Shared });
      workflow.SelectedIndex = 0;
      staticData = new CheckedListBox { Name = "staticData", Location = new Point(12, 138), Size = new Size(396, 110), CheckOnClick = true };
      Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 254) };
      Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 254) };
      Controls.AddRange(new Control[] { new Label { Text = "Working folder:", Location = new Point(12, 14), AutoSize = true }, folder, new Label { Text = "Workflow:", Location = new Point(12, 66), AutoSize = true }, workflow, new Label { Text = "Static data tables:", Location = new Point(12, 118), AutoSize = true }, staticData, ok, cancel });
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

    /// <summary>
    /// The ticked tables ("schema.table"), whose data goes under source control.
    /// </summary>
    public IEnumerable<string> StaticDataTables
    {
      get { return staticData.CheckedItems.Cast<string>(); }
    }

    /// <summary>
    /// The static-data page reads the database's tables off the UI thread; the list shows them
    /// when they arrive.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      staticDataPage.LoadTablesAsync(CancellationToken.None).ContinueWith(t =>
      {
        if (IsDisposed)
          return;
        BeginInvoke((Action) (() =>
        {
          if (t.IsFaulted)
            ServiceManager.HandleException(this, t.Exception.InnerException);
          else
            staticData.Items.AddRange(staticDataPage.Tables.Select(table => (object) (table.Owner + "." + table.Name)).ToArray());
        }));
      }, TaskScheduler.Default);
    }
  }
}
