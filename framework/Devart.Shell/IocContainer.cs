using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's IoC container. Registrations are keyed by service type and name (the unnamed
	/// registration has an empty name); a later registration of the same key replaces the earlier
	/// one. A child container (one per provider id) answers from its own registrations and then
	/// from its parent.
	/// </summary>
	internal sealed class IocContainer : IIocContainerBuilder
	{
		private sealed class Registration
		{
			public Type Implementation;
			public bool Singleton;
			public object Instance;
		}

		private readonly object sync = new object();
		private readonly IocContainer parent;
		private readonly Dictionary<Tuple<Type, string>, Registration> registrations = new Dictionary<Tuple<Type, string>, Registration>();
		private readonly Dictionary<Guid, IocContainer> children = new Dictionary<Guid, IocContainer>();

		public IocContainer()
			: this(null, Guid.Empty)
		{
		}

		private IocContainer(IocContainer parent, Guid id)
		{
			this.parent = parent;
			Id = id;
		}

		/// <summary>
		/// Guid.Empty for the root container, the provider id for a provider container.
		/// </summary>
		public Guid Id { get; private set; }

		public IIocContainer this[Guid providerId]
		{
			get { return CreateContainer(providerId); }
		}

		public IIocContainerBuilder CreateContainer(Guid id)
		{
			lock (sync)
			{
				IocContainer child;
				if (!children.TryGetValue(id, out child))
				{
					child = new IocContainer(this, id);
					children.Add(id, child);
				}
				return child;
			}
		}

		public void Register<TImpl, TService>() where TImpl : TService
		{
			RegisterType(typeof(TImpl), typeof(TService), null, false);
		}

		public void Register<TImpl, TService>(string name) where TImpl : TService
		{
			RegisterType(typeof(TImpl), typeof(TService), name, false);
		}

		public void RegisterSingletone<TImpl, TService>() where TImpl : TService
		{
			RegisterType(typeof(TImpl), typeof(TService), null, true);
		}

		/// <summary>
		/// Registers an existing object as the (singleton) implementation of the service.
		/// </summary>
		internal void RegisterInstance(Type service, object instance)
		{
			lock (sync)
			{
				registrations[Key(service, null)] = new Registration { Implementation = instance.GetType(), Singleton = true, Instance = instance };
			}
		}

		internal void RegisterType(Type implementation, Type service, string name, bool singleton)
		{
			lock (sync)
			{
				registrations[Key(service, name)] = new Registration { Implementation = implementation, Singleton = singleton };
			}
		}

		public bool IsRegistered<T>()
		{
			return IsRegistered(typeof(T), null);
		}

		internal bool IsRegistered(Type service, string name)
		{
			return Find(service, name) != null;
		}

		public T Resolve<T>(params object[] args)
		{
			return (T)Resolve(typeof(T), null, args);
		}

		public T Resolve<T>(string name, params object[] args)
		{
			return (T)Resolve(typeof(T), name, args);
		}

		internal object Resolve(Type service, string name, object[] args)
		{
			Registration registration = Find(service, name);
			if (registration == null)
			{
				throw new InvalidOperationException(string.IsNullOrEmpty(name)
					? string.Format("No implementation of {0} is registered.", service.FullName)
					: string.Format("No implementation of {0} is registered under the name \"{1}\".", service.FullName, name));
			}
			if (!registration.Singleton)
			{
				return Create(registration.Implementation, args ?? new object[0]);
			}
			lock (registration)
			{
				if (registration.Instance == null)
				{
					registration.Instance = Create(registration.Implementation, args ?? new object[0]);
				}
				return registration.Instance;
			}
		}

		private Registration Find(Type service, string name)
		{
			for (IocContainer container = this; container != null; container = container.parent)
			{
				lock (container.sync)
				{
					Registration registration;
					if (container.registrations.TryGetValue(Key(service, name), out registration))
					{
						return registration;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Takes the first constructor whose parameters can all be filled: the arguments fill the
		/// leading parameters in order (null fits any reference type), the rest are optional
		/// parameters, this container (IIocContainer) or registered services. Constructors with as
		/// many parameters as arguments are tried first, then the longer ones.
		/// </summary>
		private object Create(Type implementation, object[] args)
		{
			if (implementation.IsAbstract || implementation.IsInterface)
			{
				throw new InvalidOperationException(string.Format("{0} is registered as an implementation but cannot be created.", implementation.FullName));
			}
			IEnumerable<ConstructorInfo> constructors = implementation
				.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(c => !c.IsPrivate)
				.OrderBy(c => c.GetParameters().Length == args.Length ? 0 : 1)
				.ThenByDescending(c => c.GetParameters().Length);
			foreach (ConstructorInfo constructor in constructors)
			{
				object[] values;
				if (TryFill(constructor.GetParameters(), args, out values))
				{
					try
					{
						return constructor.Invoke(values);
					}
					catch (TargetInvocationException ex) when (ex.InnerException != null)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
						throw;
					}
				}
			}
			throw new InvalidOperationException(string.Format("No constructor of {0} takes the {1} given argument(s).", implementation.FullName, args.Length));
		}

		private bool TryFill(ParameterInfo[] parameters, object[] args, out object[] values)
		{
			values = new object[parameters.Length];
			if (args.Length > parameters.Length)
			{
				return false;
			}
			for (int i = 0; i < parameters.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				if (i < args.Length)
				{
					object arg = args[i];
					if (arg == null ? (type.IsValueType && Nullable.GetUnderlyingType(type) == null) : !type.IsInstanceOfType(arg))
					{
						return false;
					}
					values[i] = arg;
				}
				else if (parameters[i].IsOptional)
				{
					values[i] = parameters[i].DefaultValue;
				}
				else if (type == typeof(IIocContainer) || type == typeof(IIocContainerBuilder))
				{
					values[i] = this;
				}
				else if (IsRegistered(type, null))
				{
					values[i] = Resolve(type, null, null);
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private static Tuple<Type, string> Key(Type service, string name)
		{
			return Tuple.Create(service, name ?? string.Empty);
		}
	}
}
