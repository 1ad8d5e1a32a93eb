namespace Devart.Shell.Wizards
{
	/// <summary>
	/// How a wizard's execution ended.
	/// </summary>
	public enum WizardResultState
	{
		/// <summary>
		/// Not executed (closed before, or cancelled).
		/// </summary>
		None,
		Successful,
		Error,

		/// <summary>
		/// The user closed the wizard before it executed.
		/// </summary>
		Cancel
	}
}
