namespace Devart.Shell.Wizards
{
	/// <summary>
	/// A wizard whose later pages depend on what earlier pages set: a page that changes something
	/// calls ChangeSequence so the wizard works out its sequence again.
	/// </summary>
	public abstract class Wizard : WizardBase
	{
		/// <summary>
		/// Marks the wizard's sequence to be worked out again; the base shows the buttons again.
		/// </summary>
		public virtual void ChangeSequence()
		{
			UpdatePages();
		}
	}
}
