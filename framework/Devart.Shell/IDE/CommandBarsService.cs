using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The context menus of the GUI host: a popup lists the registered commands that the given
	/// command target has handlers for, each updated and invoked through that target with the
	/// popup's data as the instance.
	/// </summary>
	internal sealed class CommandBarsService : ICommandBarsService
	{
		private readonly System.Func<CommandRouter> router;

		public CommandBarsService(System.Func<CommandRouter> router)
		{
			this.router = router;
		}

		/// <summary>
		/// The menu last shown (tests and tries read it).
		/// </summary>
		public ContextMenuStrip LastPopup { get; private set; }

		/// <summary>
		/// The host has no toolbars of its own: true only while the popup shown last has that name.
		/// </summary>
		public bool IsCommandBarVisible(string name)
		{
			return LastPopup != null && !LastPopup.IsDisposed && LastPopup.Visible && string.Equals(LastPopup.Name, name, System.StringComparison.Ordinal);
		}

		public void ShowPopup(Point position, object data, Devart.Shell.Core.Interfaces.Services.Command.IPopupProvider popupProvider)
		{
			ShowPopup(position, data, popupProvider as CommandTarget);
		}

		public void ShowPopup(Point position, object data, CommandTarget commandTarget)
		{
			CommandRouter commands = router();
			if (commands == null || commandTarget == null)
			{
				return;
			}
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (ShellCommand command in commands.Commands.Where(c => !string.IsNullOrEmpty(c.Definition.Text) && commandTarget.Contains(c.Name, c.Group)))
			{
				command.Reset();
				commandTarget.UpdateCommand(command, data);
				if (!command.Visible)
				{
					continue;
				}
				ShellCommand current = command;
				ToolStripMenuItem item = new ToolStripMenuItem(command.Definition.Text);
				item.Enabled = command.Enabled;
				item.Checked = command.Checked;
				item.Click += delegate
				{
					try
					{
						commandTarget.InvokeCommand(current, data);
					}
					catch (System.Exception ex)
					{
						ServiceManager.HandleException(commandTarget, ex);
					}
				};
				menu.Items.Add(item);
			}
			LastPopup = menu;
			if (menu.Items.Count > 0)
			{
				menu.Show(position);
			}
		}
	}
}
