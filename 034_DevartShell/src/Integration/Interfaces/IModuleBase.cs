/*
 * Module lifecycle: attach to a shell integration, then later detach.
 */
namespace Devart.Shell.Integration.Interfaces
{
  public interface IModuleBase
  {
    void Attach(IShellIntegration shellIntegration);
    void Detach();
  }
}
