using System;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A failure of the documenter that is shown to the user as it is.
	/// </summary>
	[Serializable]
	internal class DocumenterException : Exception
	{
		public DocumenterException(string message)
			: base(message)
		{
		}

		public DocumenterException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
