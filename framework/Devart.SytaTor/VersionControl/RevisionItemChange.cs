namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// What a commit does to a file.
	/// </summary>
	public enum RevisionItemChange
	{
		Added,
		Modified,
		Deleted
	}
}
