/*
 * Hooks the server event profiler into the shell. On attach it registers the ProfileServerEvents
 * handlers and starts listening for connection removal, and it adds the profiler command group and
 * its commands to the command table. The wizard command stays enabled unless the chosen connection
 * is open on a server that does not report extended event support. Running the command resolves
 * the ServerTraceWizard from the SQL provider container and passes it the selected connection.
 * Before a connection is removed, profiler documents whose session exists on it are listed to the
 * user, who either lets them close unsaved or cancels the removal.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using Devart.Shell;
    using Devart.Shell.Common;
    using Devart.Shell.Integration.Interfaces;
    using Devart.SytaTor;
    using GDzv;


    /// <summary>
    /// Registers the server event profiler commands and wizard.
    /// </summary>
    [Devart.Shell.ModuleAttribute("49488612-1A1C-4F15-A1FD-FB3863FA0E82", false, Feature = "EventsProfiler")]
    [System.Runtime.InteropServices.Guid("49488612-1A1C-4F15-A1FD-FB3863FA0E82")]
    public class Module : Devart.Shell.ModuleBase {

        public Module() {
        }

        public override void Attach(IShellIntegration shellIntegration) {
            base.Attach(shellIntegration);
            HelpKeywordsInitializer.Initialize();
            // ShowWizard runs the ProfileServerEvents command and CanShowWizard sets its Visible
            // and Enabled state.
            base.CommandTarget.RegisterCommandHandlers("ProfileServerEvents", "ServerEventProfiler", new CommandHandler(ShowWizard), new CommandHandler(CanShowWizard));
            Devart.SytaTor.IDataConnectionService connectionService = ServiceManager.GetService<Devart.SytaTor.IDataConnectionService>();
            // OnConnectionRemoving is attached only here, so without a connection service no
            // removal warning is ever shown.
            if (connectionService != null) {
                connectionService.ConnectionRemoving += new EventHandler<Devart.SytaTor.ConnectionsRemovingEventArgs>(OnConnectionRemoving);
            }
        }

        /// <summary>
        /// ProfileServerEvents is registered with CommandBehaviour.None, while the six trace window
        /// commands that follow are Contextual.
        /// </summary>
        public override void RegisterCommands(ICommandsIntegration commands) {
            base.RegisterCommands(commands);
            // The group is added before the commands that name it as their group.
            commands.AddGroup("ServerEventProfiler");
            commands.Add("ProfileServerEvents", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.ProfileServerEventsCommandText, SqlTraceSR.ProfileServerEventsCommandDisplayText, 10300, Devart.Shell.CommandBehaviour.None);
            commands.Add("StartTrace", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.StartTraceCommandText, SqlTraceSR.StartTraceCommandDisplayText, 700, Devart.Shell.CommandBehaviour.Contextual);
            commands.Add("StopTrace", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.StopTraceCommandText, SqlTraceSR.StopTraceCommandDisplayText, 1104, Devart.Shell.CommandBehaviour.Contextual);
            commands.Add("ExtractEventDataTo", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.ExtractSqlToCommandText, SqlTraceSR.ExtractSqlToCommandDisplayText, -1, Devart.Shell.CommandBehaviour.Contextual);
            commands.Add("ChangeTraceProperties", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.ChangeTracePropertiesCommandText, SqlTraceSR.ChangeTracePropertiesCommandDisplayText, 18, Devart.Shell.CommandBehaviour.Contextual);
            commands.Add("ClearTraceWindow", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.ClearTraceWindowCommandText, SqlTraceSR.ClearTraceWindowCommandDisplayText, 51, Devart.Shell.CommandBehaviour.Contextual);
            commands.Add("AutoScrollWindow", "ServerEventProfiler", "ServerEventProfiler", SqlTraceSR.AutoScrollWindowCommandText, SqlTraceSR.AutoScrollWindowCommandDisplayText, 10301, Devart.Shell.CommandBehaviour.Contextual);
        }

        /// <summary>
        /// Status handler for ProfileServerEvents. It always shows the command and always reports
        /// Handled. With no target object the command is enabled. Otherwise it is disabled only
        /// when the resolved connection is open and its server information does not support the
        /// SupportExtendedEvents property. A null or closed connection leaves it enabled.
        /// </summary>
        public static void CanShowWizard(ICommand command, ref CommandStatus status, object instance) {
            if (instance == null) {
                command.Visible = (command.Enabled = true);
            }
            else {
                Devart.SytaTor.IDataConnection connection = GetDataConnection(instance);
                command.Visible = true;
                // Because of the short-circuit order, ServerInformation is cast and queried only
                // after the connection is known to be non-null and open.
                command.Enabled = connection == null
                    || !connection.ConnectionSupport.IsOpen
                    || ((IPropertyProvider)connection.ConnectionSupport.ServerInformation).IsPropertySupported("SupportExtendedEvents");
            }
            status = CommandStatus.Handled;
        }

        /// <summary>
        /// Resolves the wizard from the container registered for the SQL provider id and runs it at
        /// once. The arguments are the container itself, the target connection's support (or null
        /// when no connection is found) and a null third argument.
        /// </summary>
        public static void ShowWizard(ICommand command, ref CommandStatus status, object instance) {
            IIocContainer container = ServiceManager.Container[Devart.SytaTor.Constants.SqlProviderId];
            Devart.SytaTor.IDataConnection connection = GetDataConnection(instance);
            container.Resolve<IWizard>("ServerTraceWizard", new object[] {
                        container,
                        connection != null ? connection.ConnectionSupport : null,
                        null}).Execute();
        }

        /// <summary>
        /// Prefers the connection behind the clicked object. When that object yields no connection
        /// support, it falls back to the current connection, and callers still check the result for
        /// null.
        /// </summary>
        private static Devart.SytaTor.IDataConnection GetDataConnection(object instance) {
            Devart.SytaTor.IDataConnectionSupport connectionSupport = Devart.SytaTor.PopupProviderUtils.GetConnectionSupportByObject(instance, true);
            if (connectionSupport == null) {
                return Devart.SytaTor.DataConnectionUtils.GetCurrentConnection();
            }
            return connectionSupport.DataConnection;
        }

        /// <summary>
        /// Collects the open documents that are profiler documents. The list is empty when the
        /// document service is absent or holds none.
        /// </summary>
        private static List<SqlServerProfilerDocument> FindProfilerDocuments() {
            List<SqlServerProfilerDocument> documents = new List<SqlServerProfilerDocument>();
            if (ServiceManager.Documents != null) {
                foreach (IDocument document in ServiceManager.Documents) {
                    SqlServerProfilerDocument profilerDocument = document as SqlServerProfilerDocument;
                    if (profilerDocument != null) {
                        documents.Add(profilerDocument);
                    }
                }
            }
            return documents;
        }

        /// <summary>
        /// Shows a Yes/No warning with no owner window. Returns true only when ShowMessage gives 0,
        /// the position of the Yes entry in the buttons array.
        /// </summary>
        private static bool CanContinueChangeConnection(string message) {
            string[] buttons = new string[] {
                        GlossaryRes.YesButton,
                        GlossaryRes.NoButton};
            return ServiceManager.Messages.ShowMessage((IWin32Window)null, message, ServiceManager.Messages.DefaultCaption, buttons, 0, 0, Devart.Shell.MessageIcon.Warning) == 0;
        }

        /// <summary>
        /// Warns only about profiler documents that use a connection being removed and for which
        /// IsSessionCreated() is true. If the user agrees, those documents are closed without saving; otherwise
        /// the whole removal is cancelled.
        /// </summary>
        private void OnConnectionRemoving(object sender, Devart.SytaTor.ConnectionsRemovingEventArgs e) {
            List<SqlServerProfilerDocument> documents = FindProfilerDocuments();
            // Documents without a connection, with a connection that is not being removed, or with
            // IsSessionCreated() false are dropped, so they never block removal.
            documents.RemoveAll(document => {
                Devart.SytaTor.IDataConnectionSupport connectionSupport = document.GetDataConnection();
                return connectionSupport == null || !e.Connections.Contains(connectionSupport.DataConnection) || !document.IsSessionCreated();
            });
            if (documents.Count == 0) {
                return;
            }
            // Builds one line per blocking document, then the closing question. For documents A
            // and B the message is the used-in line for A, then for B, then the continue prompt.
            StringBuilder message = new StringBuilder(128);
            foreach (SqlServerProfilerDocument document in documents) {
                message.AppendFormat(Devart.SytaTor.UISR.ConnectionIsUsedInDocument, document.Name).AppendLine();
            }
            message.Append(Devart.SytaTor.UISR.ContinueRemovingConnection);
            // Agreeing closes each listed document without saving and lets the removal go on,
            // leaving e.Cancel untouched.
            if (CanContinueChangeConnection(message.ToString())) {
                foreach (SqlServerProfilerDocument document in documents) {
                    ServiceManager.Documents.CloseDocument(document, Devart.Shell.SaveOptions.NoSave);
                }
                return;
            }
            // Declining cancels the removal of every connection in the event, not only those used
            // by profiler documents.
            e.Cancel = true;
        }
    }
}
