using Devart.Shell;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// Registers the data layer's types that modules resolve from a provider's container
	/// (ServiceManager.GetContainer(provider).Resolve&lt;LockConnectionContext&gt;()); the provider
	/// containers fall back to the root container they are registered in.
	/// </summary>
	[IocRegistration]
	public class DataLayerIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<LockConnectionContext, LockConnectionContext>();
		}
	}
}
