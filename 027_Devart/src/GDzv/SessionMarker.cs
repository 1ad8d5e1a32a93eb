namespace GDzv {

/// <summary>
/// Carries no state.
/// </summary>
internal class SessionMarker
{
	public SessionMarker()
	{
	}
}
}
