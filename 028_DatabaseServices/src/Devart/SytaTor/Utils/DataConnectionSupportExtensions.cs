namespace Devart.SytaTor.Utils
{
	/// <summary>
	/// What the test windows show of a connection.
	/// </summary>
	internal static class DataConnectionSupportExtensions
	{
		/// <summary>
		/// The name shown for the connection (its own name, else the server).
		/// </summary>
		public static string GetDisplayName(this IDataConnectionSupport support)
		{
			return support.GetDefaultName();
		}
	}
}
