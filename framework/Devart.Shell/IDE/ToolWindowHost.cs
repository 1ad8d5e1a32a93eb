using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// A tool window (its control on a page of the main window's bottom area) or a document
	/// window (a tab of the document area), shown by Show and taken away by Close.
	/// </summary>
	internal sealed class ToolWindowHost : IToolWindow
	{
		private readonly MainForm mainForm;
		private readonly TabPage page;
		private readonly bool document;

		public ToolWindowHost(MainForm mainForm, Control control, string caption)
			: this(mainForm, control, caption, false)
		{
		}

		public ToolWindowHost(MainForm mainForm, Control control, string caption, bool document)
		{
			this.mainForm = mainForm;
			this.document = document;
			Control = control;
			page = new TabPage(caption ?? string.Empty);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
		}

		public Control Control { get; private set; }

		/// <summary>
		/// The text of the window's tab.
		/// </summary>
		public string Caption
		{
			get { return page.Text; }
			set { page.Text = value; }
		}

		public void Show()
		{
			if (document)
			{
				mainForm.ShowDocumentPage(page);
			}
			else
			{
				mainForm.ShowBottomPage(page, true);
			}
		}

		public void ShowNoActivate()
		{
			if (document)
			{
				mainForm.ShowDocumentPage(page);
			}
			else
			{
				mainForm.ShowBottomPage(page, false);
			}
		}

		public void Close()
		{
			if (document)
			{
				mainForm.RemoveDocumentPage(page);
			}
			else
			{
				mainForm.RemoveBottomPage(page);
			}
		}
	}
}
