using System;

namespace VaultLib
{
	/// <summary>
	/// Raised for a server answer that the session is not authorised.
	/// </summary>
	[Serializable]
	public class VaultAuthException : Exception
	{
		public VaultAuthException()
		{
		}

		public VaultAuthException(string message)
			: base(message)
		{
		}
	}
}
