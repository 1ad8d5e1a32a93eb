/*
 * Connects the index manager to the shell: it registers commands and their handlers, and on
 * invocation shows either an existing document or a new one bound to a database. Attach wires one
 * handler to "ShowIndexManager" and, in Visual Studio only, to "ShowIndexManagerDatabaseMenu".
 * RegisterCommands declares those commands plus a "Refresh" command in the IndexManager group.
 * ShowIndexManager_Invoke takes the selection passed with the command or, when there is none, the
 * explorer's first selected node via FindInDatabaseExplorer. It then builds a title that also
 * serves as the document id, which decides whether a document is reused or created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Devart;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell.UI.Interfaces;
using IndexManagement;


namespace Devart.SytaTor.IndexManager
{
    [ModuleAttribute("9DCBD8F5-CD17-4DB5-9E8A-821E1D674E37", false, Feature = "IndexManager")]
    [Guid("9DCBD8F5-CD17-4DB5-9E8A-821E1D674E37")]
    internal class SqlIndexManagerModule : ModuleBase
    {
        public override void Attach(IShellIntegration shellIntegration)
        {
            base.Attach(shellIntegration);

            // Both commands share ShowIndexManager_Invoke; the database-menu variant is wired here
            // and declared in RegisterCommands under the same IDE check, so the two checks must
            // stay in step.
            base.CommandTarget.RegisterCommandHandlers("ShowIndexManager", "IndexManager", ShowIndexManager_Invoke, null);

            if (ServiceManager.Shell.IdeType == IdeType.Visualstudio)
            {
                base.CommandTarget.RegisterCommandHandlers("ShowIndexManagerDatabaseMenu", "IndexManager", ShowIndexManager_Invoke, null);
            }
        }

        public override void RegisterCommands(ICommandsIntegration commands)
        {
            base.RegisterCommands(commands);

            commands.AddGroup("IndexManager");

            commands.Add(
                "ShowIndexManager",
                "IndexManager",
                "Database",
                SqlIndexManagerSR.ManageIndexFragmentationCommandText,
                SqlIndexManagerSR.ManageIndexFragmentationCommandDescription,
                2900,
                CommandBehaviour.Checkable);

            // Refresh is declared with empty text and description, and no handler for it is
            // registered in this class.
            commands.Add("Refresh", "IndexManager", "IndexManager", string.Empty, string.Empty, -1, CommandBehaviour.None);

            if (ServiceManager.Shell.IdeType == IdeType.Visualstudio)
            {
                commands.Add(
                    "ShowIndexManagerDatabaseMenu",
                    "IndexManager",
                    "Database",
                    SqlIndexManagerSR.ManageIndexFragmentationCommandText,
                    SqlIndexManagerSR.ManageIndexFragmentationCommandDescription,
                    2900, CommandBehaviour.None);
            }
        }

        /// <summary>
        /// The instance is cast directly, so a non-null object of another type throws
        /// InvalidCastException; only null falls back to the explorer selection.
        /// </summary>
        private void ShowIndexManager_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            SelectedSubObjects subObject = (SelectedSubObjects)instance;
            if (subObject == null)
            {
                subObject = FindInDatabaseExplorer();
            }

            IDataConnectionSupport connectionSupport = subObject.ConnectionSupport;
            string databaseName = subObject.DatabaseName;
            string parentFullName = subObject.ParentFullName;
            IEnumerable<string> selectedObjects = subObject.SelectedObjects;
            ServiceManager.Analytics?.TrackFeature("IndexManager");
            // The title is used as the document id, so running the command again with the same
            // server name, database, parent and selection finds and shows the existing window
            // instead of opening a second one.
            string id = IndexManagerDocument.ComposeTitle(connectionSupport?.GetDefaultName(), databaseName, parentFullName, selectedObjects);
            IDocument document = ServiceManager.Documents.FindDocument(id);
            if (document == null)
            {
                IndexManagerDocument documentView = new IndexManagerDocument(id);
                document = documentView;
                // Connection choice in order: the selection's own connection, then the explorer's
                // current connection if it belongs to the SQL provider, then the provider's
                // default connection, and finally none.
                if (connectionSupport != null)
                {
                    documentView.OpenLink(new DatabaseSelection(connectionSupport, databaseName, parentFullName, selectedObjects));
                }
                else
                {
                    IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
                    IDataConnection defaultConnection = ((IIocContainerBuilder)container).IsRegistered<IExplorerService>() ? container.Resolve<IExplorerService>().CurrentConnection : null;
                    // An explorer connection from a different provider is discarded here, the same
                    // as having none.
                    if (defaultConnection == null || defaultConnection.Provider != Constants.SqlProviderId)
                    {
                        defaultConnection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.SqlProviderId);
                    }
                    if (defaultConnection != null)
                    {
                        // With a fallback connection the database, parent and selection are all
                        // null, so the document opens with no preselected database.
                        documentView.OpenLink(new DatabaseSelection(defaultConnection.ConnectionSupport, null, null, null));
                    }
                    else
                    {
                        // With no connection at all, the document still receives the global option
                        // group so its settings come from the saved options.
                        documentView.SetOptions((IndexManagerOptions)ServiceManager.Options.GetOptionGroup("SqlIndexManagerOptions"));
                    }
                }
                // A window is created only for a new document; a found document reuses the window
                // it already has.
                ServiceManager.Windows.CreateDocumentWindow(document);
            }

            document.Window.Show();
        }

        /// <summary>
        /// Only the first selected node is examined. If it is a database, it becomes the database
        /// and no parent is reported. Otherwise the database is looked up from the node and the
        /// node's full name becomes the parent. With no explorer service, no hierarchy window or an
        /// empty selection, every field is null. The selected-objects argument is always null.
        /// </summary>
        private static SelectedSubObjects FindInDatabaseExplorer()
        {
            IList<INode> list = null;
            IDatabase db = null;
            IDbObject selectedDbObject = null;
            if (((IIocContainerBuilder)ServiceManager.Container).IsRegistered<IExplorerService>())
            {
                IExplorerService explorerService = ServiceManager.Container.Resolve<IExplorerService>();
                if (explorerService.HierarchyWindow != null)
                {
                    list = explorerService.HierarchyWindow.SelectedNodes;
                }
            }

            if (list != null && Enumerable.Count<INode>(list) > 0)
            {
                // If the node object is not an IDbObject this yields null, so no parent name is
                // reported, but the database is still looked up from the node.
                selectedDbObject = list[0].NodeObject as IDbObject;
                IDatabase database = selectedDbObject as IDatabase;
                if (database != null)
                {
                    db = database;
                    selectedDbObject = null;
                }
                else
                {
                    db = PopupProviderUtils.GetDatabase(list[0]);
                }
            }

            return new SelectedSubObjects(
            (db != null) ? db.ConnectionSupport : null,
            (db != null) ? ((IDbObject)db).Name : null,
            (selectedDbObject != null) ? selectedDbObject.FullName : null,
            null);
        }
    }
}
