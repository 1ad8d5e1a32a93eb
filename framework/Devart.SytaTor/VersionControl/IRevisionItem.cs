namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// A file a commit takes, by its path relative to the linked folder.
	/// </summary>
	public interface IRevisionItem
	{
		string Path { get; }

		RevisionItemChange Change { get; }
	}
}
