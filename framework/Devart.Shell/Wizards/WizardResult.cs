namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The outcome of a wizard: its state, and the summary and description its finish page shows.
	/// </summary>
	public class WizardResult
	{
		public WizardResultState State { get; set; }

		public string Summary { get; set; }

		public string Description { get; set; }
	}
}
