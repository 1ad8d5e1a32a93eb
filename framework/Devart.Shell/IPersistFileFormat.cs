namespace Devart.Shell
{
	/// <summary>
	/// A document that saves itself to a file: the host calls Save with the file chosen and
	/// offers the filters of GetFormatList in the save dialog.
	/// </summary>
	public interface IPersistFileFormat
	{
		/// <param name="fileName">The file to write.</param>
		/// <param name="codePage">The code page of text files; -1 for the document's own.</param>
		/// <param name="copy">True when a copy is saved: the document keeps its name and state.</param>
		void Save(string fileName, int codePage, bool copy);

		string[] GetFormatList();
	}
}
