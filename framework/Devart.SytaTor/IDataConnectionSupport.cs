using System;
using Devart.SytaTor.Data;

namespace Devart.SytaTor
{
	/// <summary>
	/// Opens a connection and lends its provider connections: LockConnection gives a connection set
	/// up by a LockConnectionContext, UnlockConnection takes it back. QueryHelper runs queries
	/// through it.
	/// </summary>
	public interface IDataConnectionSupport
	{
		Guid Provider { get; }

		/// <summary>
		/// The connection this support belongs to.
		/// </summary>
		IDataConnection DataConnection { get; }

		IDataConnectionModel DataConnectionModel { get; }

		/// <summary>
		/// Gives the saved credentials that the connection string leaves out.
		/// </summary>
		IAuthenticationProvider AuthenticationProvider { get; }

		string ConnectionString { get; }

		/// <summary>
		/// The current database: the connection's once open, before that the one the connection
		/// string names.
		/// </summary>
		string Database { get; }

		/// <summary>
		/// The server the connection goes to (its Data Source).
		/// </summary>
		string ServerIdentity { get; }

		/// <summary>
		/// Version, edition and capabilities of the server, read once the connection is open.
		/// </summary>
		IServerInformation ServerInformation { get; }

		/// <summary>
		/// The connection's objects, to change them on the server.
		/// </summary>
		IDbObjectHierarchy Hierarchy { get; }

		bool IsOpen { get; }

		/// <summary>
		/// How the connection's objects are shown (all schemas unless the connection says otherwise).
		/// </summary>
		SchemaType SchemaType { get; }

		event EventHandler StateChanged;

		/// <summary>
		/// Raised before the connection closes.
		/// </summary>
		event EventHandler Closing;

		void Open();

		/// <summary>
		/// Opens the connection on a worker thread; the task ends when it is open or failed.
		/// </summary>
		System.Threading.Tasks.Task OpenAsync();

		/// <summary>
		/// True while an OpenAsync is running.
		/// </summary>
		bool IsBusy { get; }

		void Close();

		/// <summary>
		/// Checks that the open connection still answers; a connection that does not is closed.
		/// </summary>
		void Ping();

		bool ConnectionIsReady();

		/// <summary>
		/// True when the exception means the connection is lost; the connection is then closed.
		/// </summary>
		bool IsFatalError(Exception exception);

		/// <summary>
		/// The name shown for the connection.
		/// </summary>
		string GetDefaultName();

		IDbConnectionExtension LockConnection(LockConnectionContext context);

		void UnlockConnection(IDbConnectionExtension connection);

		/// <summary>
		/// A command with the given text and no connection; callers set its Connection to a locked
		/// connection.
		/// </summary>
		IDbCommandExtension CreateCommand(string commandText);

		/// <summary>
		/// A new connection of its own (not lent, not open) to the same server and database; the
		/// caller opens and disposes it.
		/// </summary>
		System.Data.IDbConnection CreateConnection();

		/// <summary>
		/// A script with the given text and no connection; callers set its Connection to a locked
		/// connection.
		/// </summary>
		IDbScript CreateScript(string scriptText);
	}
}
