using System;

namespace Devart.Shell
{
	/// <summary>
	/// Resolves the services registered by the modules' IIocModuleRegistration classes. A
	/// provider container (this[providerId], ServiceManager.GetContainer) answers from its own
	/// registrations first and then from the container it was created from.
	/// </summary>
	public interface IIocContainer
	{
		/// <summary>
		/// The container of the given provider, created on first use.
		/// </summary>
		IIocContainer this[Guid providerId] { get; }

		/// <summary>
		/// Creates (or, for a singleton, returns) the unnamed implementation of T. The arguments
		/// fill the leading constructor parameters; the others are resolved from the container.
		/// </summary>
		T Resolve<T>(params object[] args);

		/// <summary>
		/// Creates (or, for a singleton, returns) the implementation of T registered under name.
		/// </summary>
		T Resolve<T>(string name, params object[] args);

		bool IsRegistered<T>();
	}
}
