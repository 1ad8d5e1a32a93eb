namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of the database provider's tools.
	/// </summary>
	public static class ProviderSR
	{
		public static string SecurityManagerDetailsFor { get { return "Security details for"; } }
	}
}
