/*
 * Mirrors a presenter's task list in a ListView and rebuilds every row from presenter.DataSource
 * whenever that list raises ListChanged, unless updates are suspended. Setting Presenter moves the
 * ListChanged subscription from the old presenter to the new one and refills the list at once.
 * BeginUpdate and EndUpdate nest through a counter, so changes made during a batch appear only
 * when the outermost EndUpdate refills the list once. Cancel is forwarded to the presenter, and OK
 * hides itself and raises OkClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The progress of an operation: its title, a row per task (image, description, state),
	/// Cancel while it runs and OK when it ended (SetOkVisible).
	/// </summary>
	public class ProgressControl : UserControl
	{
		private readonly Label titleLabel;
		private readonly ListView list;
		private readonly ImageList images;
		private readonly Button cancelButton;
		private readonly Button okButton;
		private IProgressControlPresenter presenter;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; changes are shown live only while it is 0.
		/// </summary>
		private int updateCount;

		public ProgressControl()
		{
			titleLabel = new Label { Name = "titleLabel", Dock = DockStyle.Top, Height = 24, Font = new Font(Font, FontStyle.Bold) };
			images = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
			list = new ListView { Name = "tasksList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None, SmallImageList = images };
			list.Columns.Add("Task", 320);
			list.Columns.Add("Status", 100);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Enabled = false };
			okButton = new Button { Name = "okButton", Text = "OK", Visible = false };
			// Does nothing while no presenter is set.
			cancelButton.Click += delegate { if (presenter != null) presenter.Cancel(); };
			okButton.Click += delegate { okButton.Visible = false; OkClicked?.Invoke(this, EventArgs.Empty); };
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			Controls.Add(list);
			Controls.Add(buttons);
			Controls.Add(titleLabel);
		}

		/// <summary>
		/// Raised when the user ends the shown progress with OK.
		/// </summary>
		public event EventHandler OkClicked;

		public IProgressControlPresenter Presenter
		{
			get { return presenter; }
			set
			{
				// Unsubscribing keeps a replaced presenter from refilling this control later.
				if (presenter != null)
					presenter.DataSource.ListChanged -= DataSource_ListChanged;
				presenter = value;
				if (presenter != null)
					presenter.DataSource.ListChanged += DataSource_ListChanged;
				Fill();
			}
		}

		public string Title
		{
			get { return titleLabel.Text; }
			set { titleLabel.Text = value; }
		}

		public bool CancelEnabled
		{
			get { return cancelButton.Enabled; }
			set { cancelButton.Enabled = value; }
		}

		/// <summary>
		/// The rows as they are shown: description and state, one a row.
		/// </summary>
		public string[] Rows
		{
			get
			{
				string[] rows = new string[list.Items.Count];
				for (int i = 0; i < rows.Length; i++)
					rows[i] = list.Items[i].Text + ": " + list.Items[i].SubItems[1].Text;
				return rows;
			}
		}

		/// <summary>
		/// Shows the OK button (the operation ended) and disables Cancel.
		/// </summary>
		public void SetOkVisible()
		{
			cancelButton.Enabled = false;
			okButton.Visible = true;
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			// The guard keeps the counter from going negative, but an unmatched EndUpdate still
			// refills the list. For example, Begin, Begin, End leaves 1 and does not refill; the
			// next End reaches 0 and refills.
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0)
				Fill();
		}

		private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (updateCount == 0)
				Fill();
		}

		private void Fill()
		{
			list.BeginUpdate();
			try
			{
				list.Items.Clear();
				// Images are cleared together with the items so that image indexes restart at 0
				// and match the rows added below.
				images.Images.Clear();
				if (presenter == null)
					return;
				foreach (TaskViewModel task in presenter.DataSource)
				{
					// An index of -1 shows the item without an image.
					int imageIndex = -1;
					if (task.Image != null)
					{
						images.Images.Add(task.Image);
						imageIndex = images.Images.Count - 1;
					}
					ListViewItem item = new ListViewItem(task.Description ?? string.Empty, imageIndex);
					// ProgressDescription is shown when it is set; otherwise the Status value's
					// ToString text is shown.
					item.SubItems.Add(task.ProgressDescription ?? task.Status.ToString());
					list.Items.Add(item);
				}
			}
			finally
			{
				// Placed in finally so the ListView resumes painting after the early return or an
				// exception.
				list.EndUpdate();
			}
		}
	}
}
