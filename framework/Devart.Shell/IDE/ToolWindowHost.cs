using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// A tool window: its control on a page of the main window's bottom area, shown by Show and
	/// taken away by Close.
	/// </summary>
	internal sealed class ToolWindowHost : IToolWindow
	{
		private readonly MainForm mainForm;
		private readonly TabPage page;

		public ToolWindowHost(MainForm mainForm, Control control, string caption)
		{
			this.mainForm = mainForm;
			Control = control;
			page = new TabPage(caption ?? string.Empty);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
		}

		public Control Control { get; private set; }

		public void Show()
		{
			mainForm.ShowBottomPage(page, true);
		}

		public void ShowNoActivate()
		{
			mainForm.ShowBottomPage(page, false);
		}

		public void Close()
		{
			mainForm.RemoveBottomPage(page);
		}
	}
}
