namespace ffvZUoZFhHqYxgHUm2
{
	/// <summary>
	/// Holds the signed body of the licence data a payload check read last.
	/// </summary>
	internal static class SharedState
	{
		internal static byte[] bi8DyNP0Qx = new byte[0];
	}
}
