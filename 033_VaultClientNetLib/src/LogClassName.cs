namespace VaultClientNetLib
{
	/// <summary>
	/// Class names of the SimpleLogger lines the connection writes.
	/// </summary>
	public static class LogClassName
	{
		public const string Connection = "connection";
	}
}
