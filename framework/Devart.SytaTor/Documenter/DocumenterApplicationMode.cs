namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Where pages are built: for the written documentation, or for the document's preview, where
	/// every element is shown with its include toggle.
	/// </summary>
	public enum DocumenterApplicationMode
	{
		Generation,
		UI
	}
}
