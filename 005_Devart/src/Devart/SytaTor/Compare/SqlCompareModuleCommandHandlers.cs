using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Core.Interfaces.Services.Command;

namespace Devart.SytaTor.Compare
{
  /// <summary>
  /// Registers UI command handlers for SQL Server.
  /// </summary>
  public class SqlCompareModuleCommandHandlers : CompareModuleCommandHandlers
  {
    #region Public methods

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlCompareModuleCommandHandlers"/> class.
    /// </summary>
    /// <param name="commandTarget">The command target helper.</param>
    /// <param name="uiConsts">The UI constants.</param>
    public SqlCompareModuleCommandHandlers(CommandTargetHelper commandTarget, CompareUIConsts uiConsts)
      : base(commandTarget, uiConsts)
    {
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Registers the command handlers.
    /// </summary>
    protected override void RegisterCommandHandlers()
    {
      var hasSchemaComparer = ServiceManager.Features.IsAvailable("SchemaComparerUI");
      var hasDataComparer = ServiceManager.Features.IsAvailable("DataComparerUI");

      // When neither feature is available nothing is registered, and the IDE type and command
      // group are never read.
      if (!hasSchemaComparer && !hasDataComparer)
        return;

      // True only when hosted as a Visual Studio extension. Both registrations receive this flag
      // and the same group name.
      var vsExtensionEnvironment = ServiceManager.Shell.IdeType == IdeType.VSExtension;
      var compareCommandGroupName = uiConsts.CommandGroup;

      // Each comparer is registered on its own, so either can appear without the other.
      if (hasDataComparer)
        RegisterDataCompare(vsExtensionEnvironment, compareCommandGroupName);

      if (hasSchemaComparer)
        RegisterSchemaCompare(vsExtensionEnvironment, compareCommandGroupName);
    }

    #endregion
  }
}
