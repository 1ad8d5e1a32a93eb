namespace Devart.Shell.Wizards
{
	/// <summary>
	/// Texts of the wizards' buttons.
	/// </summary>
	public static class WizardSR
	{
		/// <summary>
		/// The text of the button that executes a wizard.
		/// </summary>
		public static string WizardExecuteBtnText { get { return "Execute"; } }
	}
}
