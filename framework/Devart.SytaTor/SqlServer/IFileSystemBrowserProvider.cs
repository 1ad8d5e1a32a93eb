using System.Collections.Generic;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Lists the folders of a server's file system (the folders the server itself sees).
	/// </summary>
	public interface IFileSystemBrowserProvider
	{
		/// <summary>
		/// The folders directly in the folder; the drives of the server for an empty path.
		/// </summary>
		IList<string> GetDirectories(string path);
	}
}
