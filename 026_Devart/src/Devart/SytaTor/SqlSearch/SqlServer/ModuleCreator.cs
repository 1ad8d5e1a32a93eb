using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	/// <summary>
	/// Joins SQL Search's module (Devart.SytaTor.SqlSearch.Module, of the older module interface)
	/// to the host: it is created and set up with the modules' commands and attached and detached
	/// with them.
	/// </summary>
	[Module("F2D8E607-1A5A-4510-B3A9-F88CBC894182", false, Feature = "Search")]
	public class ModuleCreator : ModuleBase
	{
		private Module module;

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			module = new Module();
			module.Setup();
			module.InitializeCommands();
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			if (module == null)
			{
				module = new Module();
				module.Setup();
			}
			module.Attach();
		}

		public override void Detach()
		{
			if (module != null)
			{
				module.Detach();
				module = null;
			}
			base.Detach();
		}
	}
}
