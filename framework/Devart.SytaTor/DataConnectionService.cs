using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor
{
	/// <summary>
	/// The connection list: connections are added and removed; the default connection of a
	/// provider is the one chosen (DefaultConnection, the Database Explorer's selection) while it
	/// is listed, else the last one added of it.
	/// </summary>
	public class DataConnectionService : IDataConnectionService
	{
		private readonly List<IDataConnection> connections = new List<IDataConnection>();

		/// <summary>
		/// Raised after a connection is put on the list.
		/// </summary>
		public event EventHandler<ConnectionEventArgs> ConnectionAdded;

		public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

		/// <summary>
		/// The connection the user chose; null for none.
		/// </summary>
		public IDataConnection DefaultConnection { get; set; }

		public event EventHandler<ConnectionsRemovingEventArgs> ConnectionRemoving;

		/// <summary>
		/// The connections in the order they were added.
		/// </summary>
		public IList<IDataConnection> Connections
		{
			get
			{
				lock (connections)
				{
					return connections.ToList();
				}
			}
		}

		public void AddConnection(IDataConnection connection)
		{
			lock (connections)
			{
				connections.Add(connection);
			}
			ConnectionAdded?.Invoke(this, new ConnectionEventArgs(connection));
		}

		public void RemoveConnection(IDataConnection connection)
		{
			ConnectionsRemovingEventArgs removing = new ConnectionsRemovingEventArgs(new[] { connection });
			ConnectionRemoving?.Invoke(this, removing);
			if (removing.Cancel)
			{
				return;
			}
			bool removed;
			lock (connections)
			{
				removed = connections.Remove(connection);
			}
			if (removed)
			{
				ConnectionRemoved?.Invoke(this, new ConnectionEventArgs(connection));
			}
		}

		public IDataConnection CreateConnection(IDataConnectionModel model, bool findExisting, string name, bool connect)
		{
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			IDataConnection connection = null;
			if (findExisting)
			{
				lock (connections)
				{
					connection = connections.FirstOrDefault(c => c.ConnectionSupport != null
						&& string.Equals(c.ConnectionSupport.ConnectionString, model.ConnectionString, StringComparison.OrdinalIgnoreCase));
				}
			}
			if (connection == null)
			{
				connection = new DataConnection(model);
				AddConnection(connection);
			}
			if (connect && !connection.ConnectionSupport.IsOpen)
			{
				connection.ConnectionSupport.Open();
			}
			return connection;
		}

		public IDataConnection GetDefaultConnection(Guid provider)
		{
			lock (connections)
			{
				IDataConnection chosen = DefaultConnection;
				return chosen != null && chosen.Provider == provider && connections.Contains(chosen) ? chosen : connections.LastOrDefault(c => c.Provider == provider);
			}
		}
	}
}
