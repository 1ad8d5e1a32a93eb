using System;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// Message boxes of the GUI host; owner may be null.
	/// </summary>
	public interface IMessagesService
	{
		void ShowError(IWin32Window owner, string message);

		void ShowError(IWin32Window owner, Exception exception);

		void ShowInformation(IWin32Window owner, string message);

		/// <summary>
		/// A Yes/No question; true for Yes.
		/// </summary>
		bool AskQuestion(IWin32Window owner, string question);

		void ShowWarning(IWin32Window owner, string message);

		/// <summary>
		/// A message box with the given buttons; returns the index of the button pressed
		/// (cancelButton when the box is closed otherwise).
		/// </summary>
		int ShowMessage(IWin32Window owner, string message, string caption, string[] buttons, int defaultButton, int cancelButton, MessageIcon icon);

		/// <summary>
		/// The caption of the message boxes: the product's name.
		/// </summary>
		string DefaultCaption { get; }
	}
}
