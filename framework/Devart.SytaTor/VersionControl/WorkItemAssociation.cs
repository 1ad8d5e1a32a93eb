namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// How a check-in is tied to the work item the user names: the item is only associated, or it
	/// is marked as resolved by the check-in.
	/// </summary>
	public enum WorkItemAssociation
	{
		Associate,
		Resolve
	}
}
