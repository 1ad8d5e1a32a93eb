using System.Threading.Tasks;

namespace Devart.Shell
{
	/// <summary>
	/// A document the host saves when it closes and opens again at the next start.
	/// </summary>
	public interface IRestorableDocument
	{
		/// <summary>
		/// Writes what is needed to restore the document; false when nothing is to be restored.
		/// </summary>
		bool SaveForRestore(string fileName);

		/// <summary>
		/// Restores the document from its own file and the file SaveForRestore wrote; the task may
		/// be null when the work is done synchronously.
		/// </summary>
		Task RestoreDocument(string documentFileName, string sessionFileName);
	}
}
