/*
 * Registers one Show Copilot command in its own group under "View". Once the module is attached to
 * the shell, it handles that command by finding and showing the tool window of the concrete
 * module. RegisterCommands adds the group and the command only when they are absent, so nothing is
 * added twice; Attach then binds the handler. The window id comes from the ToolWindowAttribute on
 * the first CopilotToolWindow type in the subclass's assembly.
 */
using System;
using System.Linq;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.Copilot.View;

namespace Devart.SytaTor.Copilot
{
	/// <summary>
	/// Adds the command that shows the provider's Copilot window.
	/// </summary>
	public abstract class CopilotModule : ModuleBase
	{
		public const string CommandGroup = "Copilot";

		public const string CommandName = "ShowCopilot";

		protected CopilotModule(IIocContainer container)
		{
			Container = Argument.VerifyNotNull(container, "container");
		}

		protected IIocContainer Container { get; private set; }

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			if (!commands.ContainsGroup(CommandGroup))
			{
				commands.AddGroup(CommandGroup);
			}
			if (!commands.Contains(CommandName, CommandGroup))
			{
				commands.Add(CommandName, CommandGroup, "View", CopilotSR.CopilotWindowCaption, CopilotSR.CopilotWindowCaption, 4700);
			}
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			CommandTarget.RegisterCommandHandlers(CommandName, CommandGroup, OnShowCopilot, null);
		}

		private void OnShowCopilot(ICommand command, ref CommandStatus status, object instance)
		{
			// The command fails when the shell offers no window service or has no window with the
			// id. This includes Guid.Empty, which is used when no window type carries the
			// attribute.
			IToolWindow window = ServiceManager.Windows != null ? ServiceManager.Windows.FindToolWindow(GetToolWindowId()) : null;
			if (window == null)
			{
				status = CommandStatus.Failed;
				return;
			}
			window.Show();
			status = CommandStatus.Success;
		}

		/// <summary>
		/// The id of the module's window (the CopilotToolWindow of the module's assembly).
		/// </summary>
		protected virtual Guid GetToolWindowId()
		{
			// GetType() returns the concrete module, so its assembly is scanned rather than this
			// one. The attribute must sit on the window type itself, because inherited attributes
			// are not read.
			ToolWindowAttribute attribute = GetType().Assembly.GetTypes()
				.Where(t => typeof(CopilotToolWindow).IsAssignableFrom(t))
				.Select(t => (ToolWindowAttribute)Attribute.GetCustomAttribute(t, typeof(ToolWindowAttribute), false))
				.FirstOrDefault(a => a != null);
			return attribute == null ? Guid.Empty : new Guid(attribute.Id);
		}
	}
}
