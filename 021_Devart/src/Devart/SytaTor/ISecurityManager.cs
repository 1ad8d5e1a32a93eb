using System;
using Devart.SytaTor;

namespace Devart.SytaTor
{
	/// <summary>
	/// Keeps the security object (logins, users, roles, schemas as read) of each connection, so
	/// that the tool window and the editors share one reading.
	/// </summary>
	public interface ISecurityManager
	{
		/// <summary>
		/// The tool window that shows the security of a connection.
		/// </summary>
		Guid ToolWindowId { get; }

		/// <summary>
		/// The security object of the connection, made on first use.
		/// </summary>
		object GetSecurityObject(IDataConnectionSupport connectionSupport);

		/// <summary>
		/// Forgets the security object of the connection; the next use reads the server again.
		/// </summary>
		void ResetSecurityObject(IDataConnectionSupport connectionSupport);
	}
}
