using System;

namespace VaultLib
{
	/// <summary>
	/// Raised for a server answer that its database failed.
	/// </summary>
	[Serializable]
	public class VaultDbException : Exception
	{
		public VaultDbException()
		{
		}

		public VaultDbException(string message)
			: base(message)
		{
		}
	}
}
