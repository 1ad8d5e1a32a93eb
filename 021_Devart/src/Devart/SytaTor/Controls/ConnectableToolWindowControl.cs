using System;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A tool window that works over a connection: ConnectionSupport is the connection it shows;
	/// setting it calls SetConnectionSupport. Shown, it takes the current connection (the one
	/// selected in the Database Explorer) when that is another one and CanChangeConnection agrees.
	/// </summary>
	public class ConnectableToolWindowControl : ToolWindowControl
	{
		private IDataConnectionSupport connectionSupport;

		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set { SetConnectionSupport(value, true); }
		}

		/// <summary>
		/// Works over the connection from now on (null: none).
		/// </summary>
		protected virtual void SetConnectionSupport(IDataConnectionSupport dataConnectionSupport, bool canDisconnect)
		{
			connectionSupport = dataConnectionSupport;
		}

		/// <summary>
		/// Called before the window leaves its connection for another: false keeps it.
		/// </summary>
		protected virtual bool CanChangeConnection()
		{
			return true;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			IDataConnection current = Visible ? DataConnectionUtils.GetCurrentConnection() : null;
			if (current != null && current.ConnectionSupport != connectionSupport && CanChangeConnection())
			{
				SetConnectionSupport(current.ConnectionSupport, true);
			}
		}
	}
}
