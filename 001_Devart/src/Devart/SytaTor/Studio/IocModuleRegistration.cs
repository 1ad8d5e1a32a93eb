/*
 * Registers ProductInfoService with the shell's IoC container builder as one shared instance
 * exposed through IProductInfo, so every component resolving that interface receives the same
 * object.
 */
using System.Runtime.CompilerServices;
using Devart.Shell;

namespace Devart.SytaTor.Studio
{
	[IocRegistration]
	public class IocModuleRegistration : IIocModuleRegistration
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register(IIocContainerBuilder builder)
		{
			builder.RegisterSingletone<ProductInfoService, IProductInfo>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IocModuleRegistration()
		{
		}
	}
}
