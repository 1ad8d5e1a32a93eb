/*
 * Registers this module under the "UnitTests" feature; Register adds nothing to the container.
 */
using Devart.Shell;

using DatabaseServices;
using Devart.SytaTor.Repository;
using Devart.SytaTor;


namespace Devart.SytaTor.TestSupport.SqlServer 
{
    /// Ioc bootstrapping module
    [IocRegistration(Feature = "UnitTests")]
		class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder containerBuilder)
		{        
        
        }
	}
}
