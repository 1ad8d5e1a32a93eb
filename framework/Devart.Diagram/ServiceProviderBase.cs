using System;
using System.Collections.Generic;

namespace Devart.Diagram
{
	/// <summary>
	/// A holder of services by type, which the diagram's parts and the code using them add.
	/// </summary>
	public class ServiceProviderBase : IServiceProvider
	{
		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		public void AddService(Type serviceType, object service)
		{
			services[serviceType] = service;
		}

		public object GetService(Type serviceType)
		{
			object service;
			if (services.TryGetValue(serviceType, out service))
				return service;
			foreach (object candidate in services.Values)
			{
				if (serviceType.IsInstanceOfType(candidate))
					return candidate;
			}
			return null;
		}

		public T GetService<T>()
		{
			return (T)GetService(typeof(T));
		}

		/// <summary>
		/// Drops every added service (their owners dispose them).
		/// </summary>
		public void RemoveAllServices()
		{
			services.Clear();
		}
	}
}
