/*
 * Event data that carries one connection, which is set in the constructor and read-only
 * afterwards.
 */
using System;

namespace Devart.SytaTor
{
	public class ConnectionEventArgs : EventArgs
	{
		public ConnectionEventArgs(IDataConnection connection)
		{
			Connection = connection;
		}

		public IDataConnection Connection { get; private set; }
	}
}
