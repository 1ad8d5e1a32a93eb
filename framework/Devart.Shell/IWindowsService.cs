using System;

namespace Devart.Shell
{
	/// <summary>
	/// The windows of the GUI host (null in the command-line host).
	/// </summary>
	public interface IWindowsService
	{
		/// <summary>
		/// The tool window of the id (a [ToolWindow] class), created on first use; null when no
		/// loaded module has it.
		/// </summary>
		IToolWindow FindToolWindow(Guid id);

		/// <summary>
		/// The owner of the dialogs modules show: the main window.
		/// </summary>
		System.Windows.Forms.IWin32Window DialogOwner { get; }

		/// <summary>
		/// Shows the document in a tab of the main window's document area and returns its window.
		/// </summary>
		IToolWindow CreateDocumentWindow(IDocument document);
	}
}
