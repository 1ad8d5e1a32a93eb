using System;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The Security Manager module: a command (in the context ContextPrefix) that shows the tool
	/// window ToolWindowId.
	/// </summary>
	internal abstract class SecurityManagerModule : ModuleBase
	{
		/// <summary>
		/// The command that shows the Security Manager.
		/// </summary>
		public const string ShowSecurityManagerCommand = "ShowSecurityManager";

		protected abstract Guid ToolWindowId { get; }

		/// <summary>
		/// The context (command group) of the module's commands.
		/// </summary>
		protected virtual string ContextPrefix => "Database";

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup(ContextPrefix);
			commands.Add(ShowSecurityManagerCommand, ContextPrefix, "View", DbStringsRes.SecurityManager, DbStringsRes.SecurityManager, 918);
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			CommandTarget.RegisterCommandHandlers(ShowSecurityManagerCommand, ContextPrefix, ShowSecurityManager, null);
			base.Attach(shellIntegration);
		}

		private void ShowSecurityManager(ICommand command, ref CommandStatus status, object instance)
		{
			IToolWindow window = ServiceManager.Windows != null ? ServiceManager.Windows.FindToolWindow(ToolWindowId) : null;
			if (window == null)
			{
				status = CommandStatus.NotHandled;
				return;
			}
			window.Show();
			status = CommandStatus.Success;
		}
	}
}
