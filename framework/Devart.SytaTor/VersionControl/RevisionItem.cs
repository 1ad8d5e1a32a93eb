/*
 * Pairs a repository path with its kind of change, both fixed at construction, and prints as the
 * change's name, a space and the path.
 */
namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A file a commit takes.
	/// </summary>
	public class RevisionItem : IRevisionItem
	{
		public RevisionItem(string path, RevisionItemChange change)
		{
			Path = path;
			Change = change;
		}

		public string Path { get; private set; }

		public RevisionItemChange Change { get; private set; }

		public override string ToString()
		{
			return Change + " " + Path;
		}
	}
}
