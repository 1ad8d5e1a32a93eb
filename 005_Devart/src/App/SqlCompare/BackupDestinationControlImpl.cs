using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Controls;

namespace App.SqlCompare
{
	/// <summary>
	/// Chooses the SQL Server backup files (.bak, one a line) and the backup set of a comparison
	/// side.
	/// </summary>
	internal class BackupDestinationControlImpl : UserControl, IBackupDestinationControl
	{
		private readonly TextBox filesEdit;
		private readonly NumericUpDown setEdit;

		public BackupDestinationControlImpl(IIocContainer container)
		{
			Container = container;
			filesEdit = new TextBox { Name = "edBackupFiles", Dock = DockStyle.Fill, Multiline = true };
			setEdit = new NumericUpDown { Name = "edBackupSet", Dock = DockStyle.Bottom, Minimum = 1, Maximum = 1000 };
			filesEdit.TextChanged += delegate { OnChanged(); };
			setEdit.ValueChanged += delegate { OnChanged(); };
			Controls.Add(filesEdit);
			Controls.Add(setEdit);
		}

		public new IIocContainer Container { get; private set; }

		public event EventHandler Changed;

		public ICollection<string> BackupFiles
		{
			get { return filesEdit.Lines.Where(l => l.Trim().Length > 0).Select(l => l.Trim()).ToList(); }
			set { filesEdit.Lines = value != null ? value.ToArray() : new string[0]; }
		}

		/// <summary>
		/// The number of the backup set in the files (1: the first).
		/// </summary>
		public object BackupSet
		{
			get { return (int)setEdit.Value; }
			set { setEdit.Value = value is int ? Math.Max(1, (int)value) : 1; }
		}

		/// <summary>
		/// Starts setting several values; Changed is raised once, by EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (--updateCount == 0)
			{
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Sets the backup files or the backup set; the control holds no other value.
		/// </summary>
		public void SetProperty(DestinationProperty property, object value)
		{
			if (property == DestinationProperty.BackupFiles)
			{
				BackupFiles = value as ICollection<string>;
			}
			else if (property == DestinationProperty.BackupSet)
			{
				BackupSet = value;
			}
		}

		private int updateCount;

		private void OnChanged()
		{
			if (updateCount == 0)
			{
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
