/*
 * Adds a Monitor command to the Database menu and opens a performance monitor document for the
 * connection currently selected in the explorer. Attach binds the ShowMonitor handlers, and
 * RegisterCommands declares the Monitor group and its commands. When the command runs, the
 * connection string becomes a moniker through DocumentFactory.GetMoniker. An open document with
 * that moniker is reused; otherwise one is created, given a window and initialized with a
 * PerformanceMonitorController before it is shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Monitor.UI.Server;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;
using Devart.Shell.Integration.Interfaces;
using GALBETRO;

namespace Devart.SytaTor.Monitor
{
	[Guid("93C3511D-2CF5-42E2-A81D-E3A90B4B3145")]
	[Module("93C3511D-2CF5-42E2-A81D-E3A90B4B3145", false, Feature = "Monitor")]
	public class MonitorModule : ModuleBase
	{
		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			// Invoke does the work; Update only sets the command's state.
			base.CommandTarget.RegisterCommandHandlers("ShowMonitor", "Monitor", new CommandHandler(ShowMonitor_Invoke), new CommandHandler(ShowMonitor_Update));
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("Monitor");
			commands.Add("MonitorMenu", "Monitor", "Database", MonitorSR.MonitorMenuCmdText, MonitorSR.MonitorMenuCmdText, 10609, CommandBehaviour.None);
			commands.Add("ShowMonitor", "Monitor", "Database", MonitorSR.ShowMonitorMenuCmdText, MonitorSR.ShowMonitorMenuCmdText, 10002, CommandBehaviour.None);
		}

		private void ShowMonitor_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			try
			{
				// If there is no current connection, the null-conditional yields null and the
				// MessageException below is thrown. The catch at the end of this method passes it
				// to ServiceManager.HandleException.
				IDataConnectionSupport connectionSupport = ServiceManager.Container.Resolve<IExplorerService>(Array.Empty<object>()).CurrentConnection?.ConnectionSupport;
				if (connectionSupport == null)
				{
					throw new MessageException("Unable to detect current connection!");
				}
				string moniker = DocumentFactory.GetMoniker(connectionSupport.ConnectionString);
				// The moniker holds only the prefix and the Data Source value. Two connections to
				// the same data source therefore share one monitor window.
				IDocument document = ServiceManager.Documents.FindDocument(moniker);
				if (document == null)
				{
					document = CreateDocument(moniker, connectionSupport);
				}
				document.Window.Show();
				if (ServiceManager.Analytics != null)
				{
					ServiceManager.Analytics.TrackFeature("Monitor");
				}
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		private void ShowMonitor_Update(ICommand command, ref CommandStatus status, object instance)
		{
			// The command stays visible and enabled even with no connection; that case is reported
			// only when the command is invoked.
			command.Visible = command.Enabled = true;
		}

		private SqlMonitorDocument CreateDocument(string moniker, IDataConnectionSupport connectionSupport)
		{
			DocumentData documentData = new DocumentData
			{
				View = "Design",
				Encoding = Encoding.Default
			};
			// The factory GUID routes creation to DocumentFactory, which always builds an SqlMonitorDocument, so
			// the cast holds.
			SqlMonitorDocument document = (SqlMonitorDocument)ServiceManager.Documents.CreateDocument(moniker, documentData, typeof(DocumentFactory).GUID);
			document.Name = moniker;
			try
			{
				// The window is created before Initialize, so a failure in the controller or in
				// Initialize leaves a window to close.
				ServiceManager.Windows.CreateDocumentWindow(document);
				PerformanceMonitorController frontend = new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), connectionSupport);
				document.Initialize(frontend);
				return document;
			}
			catch
			{
				// On failure the half-built document is closed unsaved and disposed, and then the
				// exception is rethrown to the caller's handler.
				ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
				document.TryDispose();
				throw;
			}
		}
	}
}
