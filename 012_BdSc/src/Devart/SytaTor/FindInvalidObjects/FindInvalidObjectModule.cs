using System;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Base of the providers' Find Invalid Objects modules: the command that opens the provider's
	/// Find Invalid Objects window (the FindInvalidObjectsToolWindow with a [ToolWindow] in the
	/// module's assembly).
	/// </summary>
	public abstract class FindInvalidObjectModule : ModuleBase
	{
		/// <summary>
		/// The command that opens the window.
		/// </summary>
		public const string CommandName = "FindInvalidObjects";

		public const string CommandGroup = "Database";

		private readonly Guid providerId;

		protected FindInvalidObjectModule(Guid providerId)
		{
			this.providerId = providerId;
		}

		public Guid ProviderId
		{
			get { return providerId; }
		}

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			if (!commands.ContainsGroup(CommandGroup))
			{
				commands.AddGroup(CommandGroup);
			}
			if (!commands.Contains(CommandName, CommandGroup))
			{
				commands.Add(CommandName, CommandGroup, CommandGroup, FindInvalidObjectsSR.FindInvalidObjectsToolWindow + "...", FindInvalidObjectsSR.FindInvalidObjectsToolWindow, 4300);
			}
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			CommandTarget.RegisterCommandHandlers(CommandName, CommandGroup, OnFindInvalidObjects, null);
		}

		/// <summary>
		/// Shows the window.
		/// </summary>
		private void OnFindInvalidObjects(ICommand command, ref CommandStatus status, object instance)
		{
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
		/// The id of the module's window.
		/// </summary>
		protected virtual Guid GetToolWindowId()
		{
			ToolWindowAttribute attribute = GetType().Assembly.GetTypes()
				.Where(t => typeof(FindInvalidObjectsToolWindow).IsAssignableFrom(t))
				.Select(t => (ToolWindowAttribute)Attribute.GetCustomAttribute(t, typeof(ToolWindowAttribute), false))
				.FirstOrDefault(a => a != null);
			return attribute != null ? new Guid(attribute.Id) : Guid.Empty;
		}
	}
}
