using System;

namespace Devart.Shell
{
	/// <summary>
	/// The registering side of the IoC container; IIocModuleRegistration classes get it.
	/// </summary>
	public interface IIocContainerBuilder : IIocContainer
	{
		/// <summary>
		/// Each Resolve creates a new TImpl.
		/// </summary>
		void Register<TImpl, TService>() where TImpl : TService;

		/// <summary>
		/// Each Resolve under this name creates a new TImpl.
		/// </summary>
		void Register<TImpl, TService>(string name) where TImpl : TService;

		/// <summary>
		/// The first Resolve creates TImpl; every later one returns the same object.
		/// </summary>
		void RegisterSingletone<TImpl, TService>() where TImpl : TService;

		/// <summary>
		/// The child container with the given id (created on first use); it falls back to this one.
		/// </summary>
		IIocContainerBuilder CreateContainer(Guid id);
	}
}
