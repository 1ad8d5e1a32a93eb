namespace Devart.Shell.Data
{
	/// <summary>
	/// Whether an editor page holds the values of its object: NotDefined until it is loaded (or
	/// after its object changed), Loaded afterwards.
	/// </summary>
	public enum PageState
	{
		NotDefined,
		Loaded
	}
}
