namespace VaultClientNetLib
{
	/// <summary>
	/// Which service of the Vault server a connection talks to.
	/// </summary>
	public enum AccessLevelType
	{
		Client,
		Admin,
		PluginWebService
	}
}
