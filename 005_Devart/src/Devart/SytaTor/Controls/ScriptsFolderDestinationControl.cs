/*
 * Lets the user type a folder path or pick one in a folder dialog, using a text box that fills the
 * control and a browse button docked at its right. The text box is the only store of the path:
 * FolderPath reads and writes its text. Every text change raises Changed, whether it comes from
 * typing, from code or from the dialog.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses the scripts folder of a comparison side.
	/// </summary>
	public class ScriptsFolderDestinationControl : UserControl
	{
		private readonly TextBox folderEdit;

		public ScriptsFolderDestinationControl(IIocContainer container)
		{
			Container = container;
			folderEdit = new TextBox { Name = "edFolder", Dock = DockStyle.Fill };
			Button browseButton = new Button { Name = "btBrowse", Text = "...", Dock = DockStyle.Right, Width = 30 };
			folderEdit.TextChanged += delegate { Changed?.Invoke(this, EventArgs.Empty); };
			browseButton.Click += delegate { Browse(); };
			Controls.Add(folderEdit);
			Controls.Add(browseButton);
			Height = folderEdit.Height;
		}

		public new IIocContainer Container { get; private set; }

		/// <summary>
		/// Raised when the folder changes.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The folder chosen.
		/// </summary>
		public string FolderPath
		{
			get { return folderEdit.Text; }
			// Null becomes an empty string, so setting null clears the box instead of storing
			// null.
			set { folderEdit.Text = value ?? string.Empty; }
		}

		private void Browse()
		{
			// The dialog opens at the current path, and a cancelled dialog leaves the path as it
			// was.
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = FolderPath })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					FolderPath = dialog.SelectedPath;
				}
			}
		}
	}
}
