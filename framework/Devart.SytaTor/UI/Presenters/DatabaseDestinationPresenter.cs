/*
 * Holds the connection chosen for a database destination and serves it through the generic
 * destination property calls. Connection, DataConnectionSupport and ConnectionInfo all read and
 * write the same IDataConnectionSupport, while Database reads that connection's database and
 * cannot be set. A change of connection raises ConnectionSupportChanged, and the destination
 * counts as valid only while a connection is set. GetConnections builds the list a picker offers
 * from the connection service, and GetDatabases lists a connection's databases through a SQL
 * Server query.
 */
using System.Collections.Generic;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.UI.Interfaces;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.UI.Presenters
{
	/// <summary>
	/// Offers the connections of the connection list (IDataConnectionService) with the chosen
	/// one, and reads the online databases of a SQL Server connection.
	/// </summary>
	public class DatabaseDestinationPresenter : IDatabaseDestinationPresenter, IDestination
	{
		private IDataConnectionSupport connectionSupport;

		public event System.EventHandler ConnectionSupportChanged;

		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set
			{
				// Setting the same instance again raises no ConnectionSupportChanged, and neither
				// does setting null when no connection is chosen.
				if (ReferenceEquals(connectionSupport, value))
				{
					return;
				}
				connectionSupport = value;
				ConnectionSupportChanged?.Invoke(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// True when a connection is chosen.
		/// </summary>
		public bool IsValid
		{
			get { return connectionSupport != null; }
		}

		/// <summary>
		/// A database.
		/// </summary>
		public StorageTypes Type
		{
			get { return StorageTypes.Database; }
		}

		/// <summary>
		/// The connection (Connection, DataConnectionSupport, ConnectionInfo) and its database.
		/// </summary>
		public bool IsPropertySupported(Controls.DestinationProperty property)
		{
			return property == Controls.DestinationProperty.Connection || property == Controls.DestinationProperty.DataConnectionSupport
				|| property == Controls.DestinationProperty.ConnectionInfo || property == Controls.DestinationProperty.Database;
		}

		public object GetProperty(Controls.DestinationProperty property)
		{
			if (!IsPropertySupported(property))
			{
				return null;
			}
			if (property == Controls.DestinationProperty.Database)
			{
				return connectionSupport != null ? connectionSupport.Database : null;
			}
			return connectionSupport;
		}

		public void SetProperty(Controls.DestinationProperty property, object value)
		{
			// A value given for Database, or for an unsupported property, is dropped. The other
			// three cast the value, so an object that is not an IDataConnectionSupport throws
			// InvalidCastException, while null clears the choice.
			if (property != Controls.DestinationProperty.Database && IsPropertySupported(property))
			{
				ConnectionSupport = (IDataConnectionSupport)value;
			}
		}

		public IList<IDataConnectionSupport> GetConnections()
		{
			List<IDataConnectionSupport> connections = new List<IDataConnectionSupport>();
			// Only the concrete DataConnectionService is read. Any other implementation, or no
			// service at all, leaves the list holding nothing but the chosen connection.
			DataConnectionService service = ServiceManager.GetService<IDataConnectionService>() as DataConnectionService;
			if (service != null)
			{
				foreach (IDataConnection connection in service.Connections)
				{
					connections.Add(connection.ConnectionSupport);
				}
			}
			// The chosen connection goes first when the service does not list it, so the picker
			// can still show the current choice.
			if (ConnectionSupport != null && !connections.Contains(ConnectionSupport))
			{
				connections.Insert(0, ConnectionSupport);
			}
			return connections;
		}

		public IList<string> GetDatabases(IDataConnectionSupport connectionSupport)
		{
			List<string> databases = new List<string>();
			if (connectionSupport == null)
			{
				return databases;
			}
			// The callback fills the local list, which comes back sorted by name and is empty when
			// no row matches.
			QueryHelper.ExecuteUncommitedReader(connectionSupport, "SELECT name FROM sys.databases WHERE state = 0 ORDER BY name", delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					databases.Add(reader.GetString(0));
				}
			});
			return databases;
		}
	}
}
