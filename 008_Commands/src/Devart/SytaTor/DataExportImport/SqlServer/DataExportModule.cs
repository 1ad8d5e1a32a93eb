using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.DataExportImport.SqlServer
{
	/// <summary>
	/// The start of the data export wizard: Database > Export Data..., enabled on a selected
	/// table, shows the wizard registered as "DataExportWizard" in the SQL Server container with
	/// the table as its source.
	/// </summary>
	[Module("0DB0BD6A-ED2A-4872-8CC5-B40C040B2B5D", false, Feature = "DataExportImportModule")]
	internal class DataExportModule : ModuleBase
	{
		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup("DataExport");
			commands.Add("ExportData", "DataExport", "Database", SqlDataExportImportSR.ExportDataCommandText, SqlDataExportImportSR.ExportDataCommandText, -1, CommandBehaviour.RequiresInstance);
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			CommandTarget.RegisterCommandHandlers("ExportData", "DataExport", ExportData_Invoke, ExportData_Update);
		}

		private static void ExportData_Update(ICommand command, ref CommandStatus status, object instance)
		{
			command.Enabled = instance is IDbTable;
			status = CommandStatus.Success;
		}

		private static void ExportData_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
			DataExportWizard wizard = (DataExportWizard)container.Resolve<IWizard>("DataExportWizard", container);
			wizard.Source = instance;
			wizard.Execute();
			status = CommandStatus.Success;
		}
	}
}
