/*
 * Adds the ExecuteScript command to the SchemaTools group and connects its handler when the module
 * attaches to the shell. When the command runs, it opens the wizard with the service container of
 * the provider that the subclass passes to the constructor.
 */
using System;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The Execute Script command of a provider: it opens the Execute Script wizard on the
	/// connection of the selected object (or the current connection).
	/// </summary>
	public abstract class ExecuteScriptModule : ModuleBase
	{
		public const string ExecuteScriptCommand = "ExecuteScript";

		public const string CommandGroup = "SchemaTools";

		private readonly Guid providerId;

		protected ExecuteScriptModule(Guid providerId)
		{
			this.providerId = providerId;
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup(CommandGroup);
			commands.Add(ExecuteScriptCommand, CommandGroup, CommandGroup, SchemaToolsSR.ExecuteScriptCommandText, SchemaToolsSR.ExecuteScriptCommandToolTip);
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			CommandTarget.RegisterCommandHandlers(ExecuteScriptCommand, CommandGroup, ShowWizard, null);
			base.Attach(shellIntegration);
		}

		private void ShowWizard(ICommand command, ref CommandStatus status, object instance)
		{
			// The connection of the object the command was invoked on comes first, then the
			// current connection. If neither exists, the wizard receives null.
			IDataConnectionSupport connectionSupport = PopupProviderUtils.GetConnectionSupportByObject(instance, true);
			if (connectionSupport == null)
			{
				IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
				connectionSupport = connection != null ? connection.ConnectionSupport : null;
			}
			// The using block disposes the wizard once Execute returns.
			using (ExecuteScriptWizard wizard = new ExecuteScriptWizard(ServiceManager.GetContainer(providerId), connectionSupport))
			{
				wizard.Execute();
			}
			// The status is set to Success whatever the wizard did.
			status = CommandStatus.Success;
		}
	}
}
