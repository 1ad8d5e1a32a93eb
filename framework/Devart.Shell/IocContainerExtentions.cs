namespace Devart.Shell
{
	/// <summary>
	/// Resolving helpers of <see cref="IIocContainer"/>.
	/// </summary>
	public static class IocContainerExtentions
	{
		/// <summary>
		/// Resolves T with the container itself as the only argument.
		/// </summary>
		public static T Resolve<T>(IIocContainer container)
		{
			return container.Resolve<T>(container);
		}

		/// <summary>
		/// Registers TImpl as the implementation of TService.
		/// </summary>
		public static void Register<TImpl, TService>(IIocContainerBuilder builder) where TImpl : TService
		{
			builder.Register<TImpl, TService>();
		}

		/// <summary>
		/// Registers TImpl as the implementation of TService under a key.
		/// </summary>
		public static void Register<TImpl, TService>(IIocContainerBuilder builder, string name) where TImpl : TService
		{
			builder.Register<TImpl, TService>(name);
		}
	}
}
