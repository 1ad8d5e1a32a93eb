using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Opens the script file of a synchronization result as a document on the target connection.
	/// </summary>
	public interface ISynchronizationFileOpenStrategy
	{
		/// <param name="filepath">The script file of the result.</param>
		/// <param name="folder">Where the result was written (for a schema result the temporary
		/// folder that holds the script file).</param>
		/// <param name="connectionSupport">The target connection.</param>
		/// <param name="fileName">The database the document works in.</param>
		IDocument Open(string filepath, string folder, IDataConnectionSupport connectionSupport, string fileName);
	}
}
