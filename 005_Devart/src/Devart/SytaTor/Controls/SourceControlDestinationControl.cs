using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses the repository (its working folder) and the revision a comparison side is read
	/// from.
	/// </summary>
	public class SourceControlDestinationControl : UserControl
	{
		private readonly TextBox folderEdit;
		private readonly TextBox revisionEdit;

		public SourceControlDestinationControl(IIocContainer container)
		{
			Container = container;
			folderEdit = new TextBox { Name = "edWorkingFolder", Dock = DockStyle.Top };
			revisionEdit = new TextBox { Name = "edRevision", Dock = DockStyle.Top };
			folderEdit.TextChanged += delegate { Changed?.Invoke(this, EventArgs.Empty); };
			revisionEdit.TextChanged += delegate { Changed?.Invoke(this, EventArgs.Empty); };
			Controls.Add(revisionEdit);
			Controls.Add(folderEdit);
			Height = folderEdit.Height + revisionEdit.Height;
		}

		public new IIocContainer Container { get; private set; }

		/// <summary>
		/// Raised when the repository or the revision changes.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// The repository whose working folder is chosen; null while none is.
		/// </summary>
		public IRepositoryInfo RepositoryInfo
		{
			get { return string.IsNullOrEmpty(folderEdit.Text) ? null : new RepositoryInfo(System.IO.Path.GetFileName(folderEdit.Text.TrimEnd('/', '\\')), VersionControlType.WorkingFolder, folderEdit.Text); }
			set { folderEdit.Text = value != null ? value.Url : string.Empty; }
		}

		/// <summary>
		/// The revision chosen; empty for the latest.
		/// </summary>
		public string RevisionId
		{
			get { return revisionEdit.Text; }
			set { revisionEdit.Text = value ?? string.Empty; }
		}
	}
}
