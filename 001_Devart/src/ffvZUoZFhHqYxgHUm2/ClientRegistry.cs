namespace ffvZUoZFhHqYxgHUm2
{
	/// <summary>
	/// Holds the activation request text the provider built last (Base64 of the encrypted
	/// hardware ID and request nonce), for the activation dialog to send.
	/// </summary>
	internal static class ClientRegistry
	{
		internal static string BZ7DOVGpAp = string.Empty;
	}
}
