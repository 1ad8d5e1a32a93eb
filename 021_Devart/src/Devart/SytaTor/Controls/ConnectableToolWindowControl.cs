using System;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A tool window that works over a connection: ConnectionSupport is the connection it shows;
	/// setting it calls SetConnectionSupport. Shown without one, it takes the current connection
	/// (the one selected in the Database Explorer).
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

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			IDataConnection current = Visible && connectionSupport == null ? DataConnectionUtils.GetCurrentConnection() : null;
			if (current != null)
			{
				SetConnectionSupport(current.ConnectionSupport, true);
			}
		}
	}
}
