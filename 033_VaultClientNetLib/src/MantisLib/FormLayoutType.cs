namespace MantisLib
{
	/// <summary>
	/// Which work item form a layout is for.
	/// </summary>
	public enum FormLayoutType
	{
		Item = 0
	}
}
