namespace Devart.Shell.Integration.Interfaces
{
  /// <summary>
  /// The host's integration surface handed to a module in Attach. Modules only pass it on to
  /// their base class, so it carries no members of its own.
  /// </summary>
  public interface IShellIntegration
  {
  }
}
