/*
 * Lets a module register its services through an IServicesIntegration.
 */
namespace Devart.Shell.Integration.Interfaces
{
  public interface IModuleServices
  {
    void RegisterServices(IServicesIntegration services);
  }
}
