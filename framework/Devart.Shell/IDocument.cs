namespace Devart.Shell
{
	/// <summary>
	/// A document open in the shell (an editor window), as IOpenDocumentProvider returns it.
	/// </summary>
	public interface IDocument
	{
		/// <summary>
		/// The document's identity (its file name, or the name it was created with); errors added
		/// for the document name it.
		/// </summary>
		string Moniker { get; }

		/// <summary>
		/// The document's window once the host made one (IWindowsService.CreateDocumentWindow);
		/// null before.
		/// </summary>
		IWindow Window { get; }
	}
}
