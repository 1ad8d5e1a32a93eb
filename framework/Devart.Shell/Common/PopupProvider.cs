using System.Collections.Generic;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.Shell.Common
{
	/// <summary>
	/// A popup menu of a view: the commands it shows (RegisterCommandInfo, in order within their
	/// parent) and the handlers of its own commands (RegisterCommandHandlers).
	/// </summary>
	public abstract class PopupProvider : CommandTarget, IPopupProvider
	{
		private readonly List<PopupCommandInfo> commands = new List<PopupCommandInfo>();

		/// <summary>
		/// The command group the popup's own commands belong to.
		/// </summary>
		public string CommandGroup { get; set; }

		/// <summary>
		/// The provider's id; set by Initialize.
		/// </summary>
		public string ProviderId { get; private set; }

		/// <summary>
		/// The commands of the popup, as registered.
		/// </summary>
		public IList<PopupCommandInfo> Commands
		{
			get { return commands; }
		}

		/// <summary>
		/// Registers the popup's commands; derived providers add theirs after calling the base.
		/// </summary>
		protected virtual void Initialize(string providerId, string artifactName)
		{
			ProviderId = providerId;
		}

		/// <summary>
		/// Adds a top-level command of the popup.
		/// </summary>
		protected void RegisterCommandInfo(string name, string group, int order, CommandBarControlType type)
		{
			RegisterCommandInfo(name, group, null, null, order, type);
		}

		/// <summary>
		/// Adds a command under the parent command (a Popup or ComboBox entry) of the parent group.
		/// </summary>
		protected void RegisterCommandInfo(string name, string group, string parentName, string parentGroup, int order, CommandBarControlType type)
		{
			commands.Add(new PopupCommandInfo(name, group, parentName, parentGroup, order, type));
		}
	}
}
