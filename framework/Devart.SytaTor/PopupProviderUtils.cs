using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Helpers of the popup menus: find what the object a menu was opened on belongs to.
	/// </summary>
	public static class PopupProviderUtils
	{
		/// <summary>
		/// The connection support of a connection support, a connection or a node that shows one;
		/// with lookUpParents the nodes above a node are searched as well. Null when none is found.
		/// </summary>
		public static IDataConnectionSupport GetConnectionSupportByObject(object instance, bool lookUpParents)
		{
			while (instance != null)
			{
				IDataConnectionSupport connectionSupport = instance as IDataConnectionSupport;
				if (connectionSupport != null)
				{
					return connectionSupport;
				}
				IDataConnection connection = instance as IDataConnection;
				if (connection != null)
				{
					return connection.ConnectionSupport;
				}
				INode node = instance as INode;
				if (node == null)
				{
					return null;
				}
				connectionSupport = GetConnectionSupportByObject(node.NodeObject, false);
				if (connectionSupport != null || !lookUpParents)
				{
					return connectionSupport;
				}
				instance = node.ParentNode;
			}
			return null;
		}
	
		/// <summary>
		/// The database the node shows or lies in: the node's or its nearest parent's database
		/// object. Null when there is none.
		/// </summary>
		public static IDatabase GetDatabase(INode node)
		{
			while (node != null)
			{
				IDatabase database = node.NodeObject as IDatabase;
				if (database != null)
				{
					return database;
				}
				node = node.ParentNode;
			}
			return null;
		}
}
}
