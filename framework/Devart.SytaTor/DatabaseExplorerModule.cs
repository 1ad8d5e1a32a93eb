using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor
{
	/// <summary>
	/// The Database Explorer in the GUI host: registers it as IExplorerService and as the
	/// ICommandInstanceProvider that hands the menu commands its selection, and shows its window
	/// at start. The command-line host, which shows no windows, gets none.
	/// </summary>
	[Module("657CE4B4-FEA5-4C7F-BD20-495C6794A9BF", false)]
	public class DatabaseExplorerModule : ModuleBase
	{
		public override void RegisterServices(IServicesIntegration services)
		{
			base.RegisterServices(services);
			if (ServiceManager.Windows != null)
			{
				DatabaseExplorer explorer = new DatabaseExplorer();
				services.RegisterService<IExplorerService>(explorer);
				services.RegisterService<ICommandInstanceProvider>(explorer);
			}
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			base.Attach(shellIntegration);
			IExplorerService explorer = ServiceManager.GetService<IExplorerService>();
			if (explorer != null && explorer.Window != null)
			{
				explorer.Window.Show();
			}
		}
	}
}
