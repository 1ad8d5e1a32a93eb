using System.Collections.Generic;
using System.ComponentModel;

namespace Devart.SytaTor
{
	/// <summary>
	/// Raised before connections are taken out of the connection list; setting Cancel keeps all
	/// of them.
	/// </summary>
	public class ConnectionsRemovingEventArgs : CancelEventArgs
	{
		public ConnectionsRemovingEventArgs(IList<IDataConnection> connections)
		{
			Connections = connections;
		}

		public IList<IDataConnection> Connections { get; private set; }
	}
}
