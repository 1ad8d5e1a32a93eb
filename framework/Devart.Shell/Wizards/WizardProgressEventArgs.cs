using System;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// How far a wizard's execution has got (in percent) and what it is doing.
	/// </summary>
	public class WizardProgressEventArgs : EventArgs
	{
		public WizardProgressEventArgs(int progress, string text)
		{
			Progress = progress;
			Text = text;
		}

		public int Progress { get; private set; }

		public string Text { get; private set; }
	}
}
