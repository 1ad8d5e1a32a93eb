using System;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// A wizard's execution has ended: the exception it failed with (null when none), and whether
	/// the form closes at once instead of showing the finish page.
	/// </summary>
	public class WizardExecutionDoneEventArgs : EventArgs
	{
		public WizardExecutionDoneEventArgs()
			: this(null, false)
		{
		}

		public WizardExecutionDoneEventArgs(Exception exception, bool closeFinishPage)
		{
			Exception = exception;
			CloseFinishPage = closeFinishPage;
		}

		public Exception Exception { get; private set; }

		public bool CloseFinishPage { get; private set; }
	}
}
