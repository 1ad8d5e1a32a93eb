using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// Hands the modules' services to ServiceManager (singletons, created on first GetService).
	/// </summary>
	internal sealed class ServicesIntegration : IServicesIntegration
	{
		public void RegisterService<TInterface, TService>()
		{
			ServiceManager.RegisterService(typeof(TInterface), typeof(TService));
		}

		public void RegisterService<TInterface>(object instance)
		{
			ServiceManager.RegisterService(typeof(TInterface), instance);
		}
	}
}
