using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// How DataConnectionUtils.CreateDocumentConnection makes a document's connection. The
	/// connection is always the document's own (never added to the connection list); of the
	/// flags only AutoConnect changes how it is made.
	/// </summary>
	[Flags]
	public enum ConnectionCreationOptions
	{
		None = 0,
		DocumentConnection = 1,
		/// <summary>
		/// The connection is opened at once.
		/// </summary>
		AutoConnect = 2,
		Database = 4,
		ComplyLicense = 8,
		AllowUnsecurity = 16
	}
}
