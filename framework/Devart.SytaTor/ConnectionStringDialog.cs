/*
 * Builds a fixed-size modal dialog in code with one text box and OK and Cancel buttons. Each
 * button closes the dialog with its DialogResult, and ConnectionString then gives the entered
 * text.
 */
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Asks for the connection string of a new connection (the Database Explorer's New
	/// Connection), e.g. "Data Source=standin:&lt;file&gt;;Initial Catalog=&lt;database&gt;".
	/// </summary>
	public class ConnectionStringDialog : Form
	{
		private readonly TextBox connectionString = new TextBox();

		public ConnectionStringDialog()
		{
			Text = UISR.NewConnectionCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			// All positions below are fixed pixel offsets within this 480 by 104 client area, so
			// changing one size means moving the controls by hand.
			ClientSize = new Size(480, 104);

			Label label = new Label { Text = UISR.ConnectionStringLabel, Location = new Point(12, 12), AutoSize = true };
			connectionString.Name = "connectionString";
			connectionString.Location = new Point(12, 32);
			connectionString.Width = 456;
			Button ok = new Button { Text = ShellSR.OkButton, DialogResult = DialogResult.OK, Size = new Size(88, 26), Location = new Point(284, 66) };
			Button cancel = new Button { Text = ShellSR.CancelButton, DialogResult = DialogResult.Cancel, Size = new Size(88, 26), Location = new Point(380, 66) };
			Controls.AddRange(new Control[] { label, connectionString, ok, cancel });
			// Enter triggers OK and Escape triggers Cancel.
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string ConnectionString
		{
			// Leading and trailing spaces are removed, and an empty box yields an empty string
			// rather than null.
			get { return connectionString.Text.Trim(); }
		}
	}
}
