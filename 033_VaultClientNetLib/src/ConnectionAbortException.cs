using System;

namespace VaultClientNetLib
{
	/// <summary>
	/// Thrown inside a transfer when the caller asked the connection to abort.
	/// </summary>
	public class ConnectionAbortException : Exception
	{
		public ConnectionAbortException()
			: base("The operation was aborted.")
		{
		}
	}
}
