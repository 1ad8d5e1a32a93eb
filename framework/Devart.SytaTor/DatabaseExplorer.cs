using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// The Database Explorer of the GUI host (IExplorerService): the node selected in its window
	/// (DatabaseExplorerWindow) gives the current connection, which becomes the default connection
	/// of the connection list (DataConnectionUtils.GetCurrentConnection), and the database or
	/// object the menu commands work on (ICommandInstanceProvider).
	/// </summary>
	public class DatabaseExplorer : IExplorerService, ICommandInstanceProvider, Devart.Shell.UI.Interfaces.IHierarchyWindow
	{
		public const string WindowId = "2BE79EEA-7F92-49A7-803A-BC62E421DB62";

		/// <summary>
		/// The selected connection (the connection of the selected database); null when nothing
		/// is selected.
		/// </summary>
		public IDataConnection CurrentConnection { get; private set; }

		/// <summary>
		/// The selected database, or the database of the selected object; null when a connection
		/// or nothing is selected.
		/// </summary>
		public IDatabase CurrentDatabase { get; private set; }

		/// <summary>
		/// The selected node (a database or an object in it); null when a connection or nothing is
		/// selected.
		/// </summary>
		public INode SelectedNode { get; private set; }

		public IToolWindow Window
		{
			get { return ServiceManager.Windows != null ? ServiceManager.Windows.FindToolWindow(new System.Guid(WindowId)) : null; }
		}

		/// <summary>
		/// The explorer's selection as selected nodes (SelectedNodes).
		/// </summary>
		public Devart.Shell.UI.Interfaces.IHierarchyWindow HierarchyWindow
		{
			get { return this; }
		}

		/// <summary>
		/// The selected node; none when a connection or nothing is selected.
		/// </summary>
		public System.Collections.Generic.IList<INode> SelectedNodes
		{
			get { return SelectedNode != null ? new INode[] { SelectedNode } : new INode[0]; }
		}

		/// <summary>
		/// Takes the window's selection: a connection, and the node of a database or an object
		/// when one is selected.
		/// </summary>
		public void Select(IDataConnection connection, INode node)
		{
			CurrentConnection = connection;
			SelectedNode = node;
			CurrentDatabase = PopupProviderUtils.GetDatabase(node);
			DataConnectionService connections = ServiceManager.GetService<IDataConnectionService>() as DataConnectionService;
			if (connections != null)
			{
				connections.DefaultConnection = connection;
			}
		}

		/// <summary>
		/// For a command that requires a database, the database of the selection, else of the
		/// selected connection (UseDefaultConnection: of the default connection); for any other
		/// command (one that requires an instance, a contextual one) the selected database or
		/// object, else the selected connection.
		/// </summary>
		public object GetCommandInstance(CommandBehaviour behaviour)
		{
			if ((behaviour & CommandBehaviour.RequiresDatabase) == 0)
			{
				return SelectedNode != null ? SelectedNode.NodeObject : CurrentConnection;
			}
			if (CurrentDatabase != null)
			{
				return CurrentDatabase;
			}
			IDataConnection connection = (behaviour & CommandBehaviour.UseDefaultConnection) != 0 ? DataConnectionUtils.GetCurrentConnection() : CurrentConnection;
			return connection != null ? GetDatabase(connection, connection.ConnectionSupport.Database) : null;
		}

		/// <summary>
		/// The database of the connection's server (the object the connection's users share);
		/// null for no name.
		/// </summary>
		public static IDatabase GetDatabase(IDataConnection connection, string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			return (IDatabase)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectCache>().GetManager(connection.ConnectionSupport).FindDatabase(name);
		}
	}
}
