/*
 * Exercises IocContainer registrations. Singletons give one shared object and transients a new one
 * on each Resolve. Named registrations take constructor arguments passed to Resolve. Per-provider
 * child containers, created by Guid, keep their own registrations and fall back to the root for
 * the rest.
 */
using System;
using Devart.Shell;
using Xunit;

namespace SytaTor.Tests.Shell
{
	/// <summary>
	/// Being in the ServiceManager collection, these tests do not run in parallel with the other
	/// test classes in that collection.
	/// </summary>
	[Collection("ServiceManager")]
	public class IocContainerTests
	{
		public interface IGreeter
		{
			string Greet();
		}

		public class Greeter : IGreeter
		{
			public string Greet() => "hello";
		}

		/// <summary>
		/// Its name comes from the extra argument passed to Resolve, "Ann" and "Bob" below.
		/// </summary>
		public class LoudGreeter : IGreeter
		{
			private readonly string name;

			public LoudGreeter(string name)
			{
				this.name = name;
			}

			public string Greet() => "HELLO " + name;
		}

		public class GreeterUser
		{
			/// <summary>
			/// The resolving container fills both parameters, and it passes itself as the
			/// IIocContainer.
			/// </summary>
			public GreeterUser(IIocContainer container, IGreeter greeter)
			{
				Container = container;
				Greeter = greeter;
			}

			public IIocContainer Container { get; }

			public IGreeter Greeter { get; }
		}

		[Fact]
		public void SingletonGivesOneObjectTransientANewOneEachTime()
		{
			var builder = new IocContainer();
			builder.RegisterSingletone<Greeter, IGreeter>();
			builder.Register<GreeterUser, GreeterUser>();

			Assert.Same(builder.Resolve<IGreeter>(), builder.Resolve<IGreeter>());
			Assert.NotSame(builder.Resolve<GreeterUser>(), builder.Resolve<GreeterUser>());
			// Parameters without arguments come from the container.
			Assert.Same(builder.Resolve<IGreeter>(), builder.Resolve<GreeterUser>().Greeter);
		}

		[Fact]
		public void NamedRegistrationIsResolvedByItsNameOnly()
		{
			var builder = new IocContainer();
			builder.Register<Greeter, IGreeter>();
			builder.Register<LoudGreeter, IGreeter>("Loud");

			Assert.Equal("hello", builder.Resolve<IGreeter>().Greet());
			Assert.Equal("HELLO Ann", builder.Resolve<IGreeter>("Loud", "Ann").Greet());
			// A name with no registration throws InvalidOperationException. It does not fall back
			// to the unnamed registration.
			Assert.Throws<InvalidOperationException>(() => builder.Resolve<IGreeter>("Quiet"));
		}

		[Fact]
		public void ProviderContainerFallsBackToTheRootButKeepsItsOwnRegistrations()
		{
			var root = new IocContainer();
			root.Register<Greeter, IGreeter>();
			Guid provider = Guid.NewGuid();
			IIocContainerBuilder providerContainer = root.CreateContainer(provider);
			providerContainer.Register<LoudGreeter, IGreeter>("Loud");

			// Indexing the root by the same Guid returns the child container, while an unknown
			// Guid gives a different one.
			Assert.Same(providerContainer, root[provider]);
			Assert.NotSame(providerContainer, root[Guid.NewGuid()]);
			Assert.Equal("hello", providerContainer.Resolve<IGreeter>().Greet());
			Assert.Equal("HELLO Bob", root[provider].Resolve<IGreeter>("Loud", "Bob").Greet());
			Assert.False(root.IsRegistered<GreeterUser>());
			// The root cannot see a named registration held only by the child container.
			Assert.Throws<InvalidOperationException>(() => root.Resolve<IGreeter>("Loud", "Bob"));
			// The container handed to a constructor is the one resolving.
			providerContainer.Register<GreeterUser, GreeterUser>();
			Assert.Same(providerContainer, providerContainer.Resolve<GreeterUser>().Container);
		}
	}
}
