/*
 * Lets the user type a snapshot file path or pick one in an open-file dialog that lists .snap
 * files first. The text box alone holds the path. Each text change goes through OnChanged, which
 * raises Changed, whether the change comes from typing, from the SnapshotPath setter or from the
 * dialog.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses the snapshot file (.snap) of a comparison side.
	/// </summary>
	public class SnapshotDestinationControl : UserControl
	{
		private readonly TextBox pathEdit;
		private readonly Button browseButton;

		public SnapshotDestinationControl(IIocContainer container)
		{
			Container = container;
			pathEdit = new TextBox { Name = "edSnapshotPath", Dock = DockStyle.Fill };
			browseButton = new Button { Name = "btBrowse", Text = "...", Dock = DockStyle.Right, Width = 30 };
			pathEdit.TextChanged += delegate { OnChanged(); };
			browseButton.Click += delegate { Browse(); };
			Controls.Add(pathEdit);
			Controls.Add(browseButton);
			Height = pathEdit.Height;
		}

		public new IIocContainer Container { get; private set; }

		/// <summary>
		/// Raised when the file changes.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The snapshot file chosen.
		/// </summary>
		public string SnapshotPath
		{
			get { return pathEdit.Text; }
			set { pathEdit.Text = value ?? string.Empty; }
		}

		private void Browse()
		{
			// CheckFileExists is off, so the name of a file that doesn't exist yet can be chosen.
			// The dialog starts from the current path.
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Snapshots (*.snap)|*.snap|All files (*.*)|*.*", CheckFileExists = false, FileName = SnapshotPath })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SnapshotPath = dialog.FileName;
				}
			}
		}

		/// <summary>
		/// Virtual, so a subclass can act on a path change before raising Changed or instead of
		/// raising it.
		/// </summary>
		protected virtual void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
