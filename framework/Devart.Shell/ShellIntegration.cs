using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// What the host hands to IModuleBase.Attach.
	/// </summary>
	internal sealed class ShellIntegration : IShellIntegration
	{
		private readonly System.Collections.Generic.List<CommandTarget> commandTargets = new System.Collections.Generic.List<CommandTarget>();

		/// <summary>
		/// The command handlers of the attached modules, in the order they attached.
		/// </summary>
		public System.Collections.Generic.IList<CommandTarget> CommandTargets
		{
			get { return commandTargets; }
		}

		public void AddCommandTarget(CommandTarget target)
		{
			commandTargets.Add(target);
		}
	}
}
