/*
 * Shows a wizard's result as a bold one-line summary above a read-only, borderless description
 * box. ShowResult fills both, turning null texts into empty strings.
 */
using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The last page of a wizard: the summary and description of its result.
	/// </summary>
	public class FinishPage : WizardPage
	{
		private readonly Label summaryLabel;
		private readonly TextBox descriptionBox;

		public FinishPage(IWizard wizard)
			: base(wizard)
		{
			descriptionBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None, Name = "tbDescription" };
			summaryLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold), Name = "lbSummary" };
			// The Fill box is added before the Top label, so the label is docked first and the box
			// takes only the space left below it.
			Controls.Add(descriptionBox);
			Controls.Add(summaryLabel);
			Name = "FinishPage";
		}

		public string Summary
		{
			get { return summaryLabel.Text; }
		}

		public string Description
		{
			get { return descriptionBox.Text; }
		}

		public void ShowResult(WizardResult result)
		{
			summaryLabel.Text = result.Summary ?? string.Empty;
			descriptionBox.Text = result.Description ?? string.Empty;
		}
	}
}
