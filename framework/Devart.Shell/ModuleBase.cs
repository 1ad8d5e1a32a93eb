using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// Base of the [Module] classes: the host registers their services, then their commands, then
	/// attaches them; Attach hands the module's CommandTarget (the handlers of its commands) to
	/// the host.
	/// </summary>
	public abstract class ModuleBase : IModuleBase, IModuleServices, IModuleCommands
	{
		private readonly CommandTarget commandTarget = new CommandTarget();

		protected CommandTarget CommandTarget
		{
			get { return commandTarget; }
		}

		public virtual void Attach(IShellIntegration shellIntegration)
		{
			ShellIntegration integration = shellIntegration as ShellIntegration;
			if (integration != null)
			{
				integration.AddCommandTarget(commandTarget);
			}
		}

		public virtual void Detach()
		{
		}

		public virtual void RegisterServices(IServicesIntegration services)
		{
		}

		public virtual void RegisterCommands(ICommandsIntegration commands)
		{
		}
	}
}
