/*
 * Registers a service by interface, as either an implementing type or an instance.
 */
namespace Devart.Shell.Integration.Interfaces
{
  public interface IServicesIntegration
  {
    void RegisterService<TInterface, TService>();
    void RegisterService<TInterface>(object instance);
  }
}
