using System;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// The buttons of a wizard form.
	/// </summary>
	[Flags]
	public enum WizardButtons
	{
		None = 0,
		Previous = 0x01,
		Next = 0x02,
		Finish = 0x04,
		Cancel = 0x08,
		Help = 0x10
	}
}
