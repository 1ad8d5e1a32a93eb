/*
 * Caches one SqlSecurity per connection. The first request for a connection builds it through the
 * overridable factory, stores it and subscribes to the connection's Closing event. Closing the
 * connection, or calling ResetSecurityObject, removes the entry and unsubscribes, so the next
 * request builds a fresh object. Every dictionary access holds a lock on the dictionary.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Keeps one SqlSecurity per connection until the connection closes.
	/// </summary>
	internal class SecurityManager : ISecurityManager
	{
		private readonly Dictionary<IDataConnectionSupport, SqlSecurity> securityObjects = new Dictionary<IDataConnectionSupport, SqlSecurity>();

		public SecurityManager(Guid toolWindow)
		{
			ToolWindowId = toolWindow;
		}

		public Guid ToolWindowId { get; private set; }

		public object GetSecurityObject(IDataConnectionSupport connectionSupport)
		{
			if (connectionSupport == null)
			{
				throw new ArgumentNullException("connectionSupport");
			}
			lock (securityObjects)
			{
				SqlSecurity security;
				if (!securityObjects.TryGetValue(connectionSupport, out security))
				{
					// Built inside the lock, so two callers asking for the same new connection at
					// once get the same instance.
					security = CreateSecurityObject(connectionSupport);
					securityObjects.Add(connectionSupport, security);
					// Subscribed only when the entry is added, so each cached connection carries
					// the handler once.
					connectionSupport.Closing += ConnectionSupport_Closing;
				}
				return security;
			}
		}

		public void ResetSecurityObject(IDataConnectionSupport connectionSupport)
		{
			if (connectionSupport == null)
			{
				return;
			}
			lock (securityObjects)
			{
				if (securityObjects.Remove(connectionSupport))
				{
					// Unsubscribing only after a successful removal keeps subscriptions paired
					// with entries; resetting an unknown connection does nothing.
					connectionSupport.Closing -= ConnectionSupport_Closing;
				}
			}
		}

		/// <summary>
		/// A security object over the connection, with the container of its provider.
		/// </summary>
		protected virtual SqlSecurity CreateSecurityObject(IDataConnectionSupport connectionSupport)
		{
			return new SqlSecurity(ServiceManager.GetContainer(connectionSupport.Provider), connectionSupport, connectionSupport.ServerInformation);
		}

		private void ConnectionSupport_Closing(object sender, EventArgs e)
		{
			// A sender that is not a connection becomes null, which ResetSecurityObject ignores.
			ResetSecurityObject(sender as IDataConnectionSupport);
		}
	}
}
