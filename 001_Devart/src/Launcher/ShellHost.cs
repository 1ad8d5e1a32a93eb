using Devart.Shell;
using Features;

namespace Launcher
{
	/// <summary>
	/// The GUI launcher's host: the shell's GUI host with the product's edition features, as the
	/// command-line launcher's CommandLineHost adds them to the command-line host. ShellLauncher's
	/// "new ShellHost(...)" names this class (the launcher's own namespace comes first).
	/// </summary>
	internal class ShellHost : Devart.Shell.ShellHost
	{
		public ShellHost(ShellInitParameters parameters)
			: base(parameters)
		{
		}

		protected override void InitializeFeatures(IFeaturesContainer featuresContainer)
		{
			base.InitializeFeatures(featuresContainer);
			FeatureRegistry.Configure(ProductInfo, featuresContainer);
		}
	}
}
