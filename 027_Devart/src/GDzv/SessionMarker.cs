/*
 * Declares an empty type with only a parameterless constructor and no state.
 */
namespace GDzv {

using Devart.SytaTor.SqlServer.Trace;
internal class SessionMarker
{
	public SessionMarker()
	{
	}
}
}
