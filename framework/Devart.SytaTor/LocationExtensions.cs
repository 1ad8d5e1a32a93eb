namespace Devart.SytaTor
{
	public static class LocationExtensions
	{
		/// <summary>
		/// The connection the location's objects were read through; null for a location that is
		/// no server's (a script, a snapshot).
		/// </summary>
		public static IDataConnectionSupport FindConnectionSupport(this ILocation location)
		{
			ServerLocation serverLocation = location as ServerLocation;
			return serverLocation != null ? serverLocation.ConnectionSupport : null;
		}
	}
}
