namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Why the Security Manager saves the pending edit.
	/// </summary>
	public enum SaveReason
	{
		Unknown,
		SelectionChanged,
		Closing
	}
}
