using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The page shown while a wizard executes: a progress bar and the text of the current step.
	/// </summary>
	public class ProgressPage : WizardPage
	{
		private readonly ProgressBar progressBar;
		private readonly Label stepLabel;

		public ProgressPage(IWizard wizard)
			: base(wizard)
		{
			stepLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24, Name = "lbStep" };
			progressBar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100, Name = "pbProgress" };
			Controls.Add(progressBar);
			Controls.Add(stepLabel);
			Name = "ProgressPage";
		}

		public int Progress
		{
			get { return progressBar.Value; }
		}

		public string StepText
		{
			get { return stepLabel.Text; }
		}

		public void SetProgress(int progress, string text)
		{
			progressBar.Value = progress < 0 ? 0 : progress > 100 ? 100 : progress;
			if (text != null)
			{
				stepLabel.Text = text;
			}
		}
	}
}
