using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// The connections the user has made (the connection list of the program).
	/// </summary>
	public interface IDataConnectionService
	{
		/// <summary>
		/// Raised after a connection is taken out of the list.
		/// </summary>
		event EventHandler<ConnectionEventArgs> ConnectionRemoved;

		/// <summary>
		/// Raised before connections are taken out of the list; a handler may cancel the removal.
		/// </summary>
		event EventHandler<ConnectionsRemovingEventArgs> ConnectionRemoving;

		/// <summary>
		/// The connection new work of the provider goes to; null when there is none.
		/// </summary>
		IDataConnection GetDefaultConnection(Guid provider);

		/// <summary>
		/// Makes a connection from a saved connection model: with findExisting the listed
		/// connection of the same connection string is reused, otherwise a new one is listed;
		/// connect opens it. The name is the caller's label of the connection (null for none).
		/// </summary>
		IDataConnection CreateConnection(IDataConnectionModel model, bool findExisting, string name, bool connect);
	}
}
