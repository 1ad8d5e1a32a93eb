/*
 * Wires the provider's compare commands to actions. The constructor stores the command target and
 * UI constants and then calls the subclass's RegisterCommandHandlers, which chooses whether to
 * call RegisterSchemaCompare and RegisterDataCompare. Each registration adds an execute handler,
 * which resolves a wizard or the export dialog from the provider's container when the command
 * runs, and a status handler that always enables the command. Nothing is registered when the
 * command target is not a CommandTarget.
 */
using System;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Compare.Wizards;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The handlers of a provider's compare commands: New Schema Comparison runs the provider's
	/// ISchemaComparisonWizard, New Data Comparison its IDataComparisonWizard (both resolved from
	/// the container of the provider's comparison service).
	/// </summary>
	public abstract class CompareModuleCommandHandlers
	{
		protected readonly CommandTargetHelper commandTarget;
		protected readonly CompareUIConsts uiConsts;

		protected CompareModuleCommandHandlers(CommandTargetHelper commandTarget, CompareUIConsts uiConsts)
		{
			this.commandTarget = commandTarget;
			this.uiConsts = uiConsts;
			// This is called from the base constructor, so a subclass override runs before the
			// subclass's own constructor body and can rely only on the fields set above.
			RegisterCommandHandlers();
		}

		/// <summary>
		/// The container the compare parts are resolved from.
		/// </summary>
		protected IIocContainer Container
		{
			// The container is looked up on every read, so it is whatever container is registered
			// for the provider at the moment a command runs.
			get { return ServiceManager.GetContainer(uiConsts.ProviderId); }
		}

		protected abstract void RegisterCommandHandlers();

		protected void RegisterDataCompare(bool vsExtensionEnvironment, string commandGroupName)
		{
			Register(CompareUI.NewDataComparisonCommand, commandGroupName, () => Container.Resolve<IDataComparisonWizard>());
		}

		protected void RegisterSchemaCompare(bool vsExtensionEnvironment, string commandGroupName)
		{
			Register(CompareUI.NewSchemaComparisonCommand, commandGroupName, () => Container.Resolve<ISchemaComparisonWizard>());
			CommandTarget target = commandTarget as CommandTarget;
			// The snapshot command is registered only if an export form is registered in the
			// container at registration time.
			if (target != null && Container.IsRegistered<IDataSourceExportForm>())
			{
				target.RegisterCommandHandlers(CompareUI.NewSnapshotCommand, commandGroupName, delegate(ICommand command, ref CommandStatus status, object instance)
				{
					// The form is disposed in finally, so it is released even if ShowDialog
					// throws; in that case status is never set to Success.
					IDataSourceExportForm form = Container.Resolve<IDataSourceExportForm>(Container);
					try
					{
						form.ShowDialog(ServiceManager.MainWindow);
					}
					finally
					{
						((IDisposable)form).Dispose();
					}
					status = CommandStatus.Success;
				}, delegate(ICommand command, ref CommandStatus status, object instance)
				{
					command.Enabled = true;
					status = CommandStatus.Handled;
				});
			}
		}

		private void Register(string name, string group, Func<IWizard> createWizard)
		{
			CommandTarget target = commandTarget as CommandTarget;
			if (target == null)
			{
				return;
			}
			target.RegisterCommandHandlers(name, group, delegate(ICommand command, ref CommandStatus status, object instance)
			{
				IWizard wizard = createWizard();
				// A null wizard is skipped, but the command still reports Success.
				if (wizard != null)
				{
					wizard.Execute();
				}
				status = CommandStatus.Success;
			}, delegate(ICommand command, ref CommandStatus status, object instance)
			{
				command.Enabled = true;
				status = CommandStatus.Handled;
			});
		}
	}
}
