using System;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter in the GUI host: the New Documentation command opens a documenter document
	/// on a connection (the one it is invoked with, else the default SQL Server connection).
	/// </summary>
	[Module("6A1F3C52-7D0B-4E59-9C1E-2B8D4F6A7E30", false, Feature = "Documenter")]
	[Guid("6A1F3C52-7D0B-4E59-9C1E-2B8D4F6A7E30")]
	internal class DocumenterModule : ModuleBase
	{
		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			CommandTarget.RegisterCommandHandlers("NewDocumentation", "Documenter", NewDocumentation_Invoke, null);
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("Documenter");
			commands.Add("NewDocumentation", "Documenter", "Database", DocumenterSR.NewDocumentationCommandText, DocumenterSR.NewDocumentationCommandDescription);
		}

		/// <summary>
		/// Opens a new documenter document and loads the connection's servers and databases
		/// into it.
		/// </summary>
		private void NewDocumentation_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			IDataConnection connection = instance as IDataConnection;
			if (connection == null && instance is IDataConnectionSupport)
				connection = ((IDataConnectionSupport)instance).DataConnection;
			if (connection == null)
				connection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.SqlProviderId);
			IIocContainer container = ServiceManager.GetContainer(connection != null ? connection.Provider : Constants.SqlProviderId);
			var document = new DocumenterDocument(DocumenterSR.DocumentationCaption + (connection != null ? " (" + connection.Name + ")" : string.Empty), container);
			ServiceManager.Windows.CreateDocumentWindow(document);
			document.Window.Show();
			if (connection != null)
				Open(document.Control, connection);
		}

		private static async void Open(DocumentControl control, IDataConnection connection)
		{
			try
			{
				await control.OpenConnectionAsync(connection);
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(control, ex);
			}
		}
	}
}
