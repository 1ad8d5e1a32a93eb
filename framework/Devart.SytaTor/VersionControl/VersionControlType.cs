namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// The kinds of version control a repository can be.
	/// </summary>
	public enum VersionControlType
	{
		/// <summary>
		/// A folder of scripts: commit writes the files and appends a revision line to the
		/// folder's revision log; get latest reads the files.
		/// </summary>
		WorkingFolder
	}
}
