using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// The SQL Server plug-in of source control; the module loads only when the SourceControl
  /// feature is available. It adds the source-control commands for SQL: the link command hands
  /// the link the link page made (IDatabaseToVersionControlLink) to ISourceControlService.
  /// </summary>
  [Module("3B131E1D-6D07-4E51-96CB-95FCAF2C62B5", false, Feature = "SourceControl")]
  [Guid("3B131E1D-6D07-4E51-96CB-95FCAF2C62B5")]
  internal class SqlSourceControlModule : ModuleBase
  {
    /// <summary>
    /// The group of the source-control commands.
    /// </summary>
    public const string CommandGroup = "SourceControl";

    /// <summary>
    /// Links a database to a folder of a repository.
    /// </summary>
    public const string LinkCommand = "LinkDatabaseToSourceControl";

    /// <summary>
    /// Opens the source-control document of a linked database.
    /// </summary>
    public const string ShowCommand = "ShowSourceControl";

    public override void RegisterCommands(ICommandsIntegration commands)
    {
      base.RegisterCommands(commands);
      if (!commands.ContainsGroup(CommandGroup))
        commands.AddGroup(CommandGroup);
      if (!commands.Contains(LinkCommand, CommandGroup))
        commands.Add(LinkCommand, CommandGroup, CommandGroup, "Link Database to Source Control...", "Links the database to a folder of a repository");
      if (!commands.Contains(ShowCommand, CommandGroup))
        commands.Add(ShowCommand, CommandGroup, CommandGroup, "Source Control", "Shows the changes of the linked database", -1, CommandBehaviour.RequiresDatabase);
    }

    public override void Attach(IShellIntegration shellIntegration)
    {
      base.Attach(shellIntegration);
      this.CommandTarget.RegisterCommandHandlers(LinkCommand, CommandGroup, this.OnLink, this.OnLinkStatus);
      this.CommandTarget.RegisterCommandHandlers(ShowCommand, CommandGroup, this.OnShow, this.OnShowStatus);
    }

    private void OnLink(ICommand command, ref CommandStatus status, object instance)
    {
      IDatabaseToVersionControlLink link = instance as IDatabaseToVersionControlLink;
      if (link == null)
      {
        status = CommandStatus.Handled;
        return;
      }
      IocContainerExtentions.Resolve<ISourceControlService>(ServiceManager.Container).Link(link);
      status = CommandStatus.Success;
    }

    /// <summary>
    /// The command's object is the database (an IDatabase with its connection); the document
    /// of its link opens.
    /// </summary>
    private void OnShow(ICommand command, ref CommandStatus status, object instance)
    {
      IDatabaseToVersionControlLink link = this.FindLink(instance);
      if (link == null)
      {
        status = CommandStatus.Handled;
        return;
      }
      IbJ service = (IbJ) IocContainerExtentions.Resolve<ISourceControlService>(ServiceManager.Container);
      VbK session = new VbK(new DocumentLink(link), service.GetOptions(link.Id, ServiceManager.Container));
      tG document = new tG(ServiceManager.Container, session);
      ServiceManager.Windows.CreateDocumentWindow(document);
      status = CommandStatus.Success;
    }

    private void OnShowStatus(ICommand command, ref CommandStatus status, object instance)
    {
      command.Enabled = this.FindLink(instance) != null;
      status = CommandStatus.Handled;
    }

    private IDatabaseToVersionControlLink FindLink(object instance)
    {
      IDatabase database = instance as IDatabase;
      if (database == null || database.ConnectionSupport == null)
        return null;
      return IocContainerExtentions.Resolve<ISourceControlService>(ServiceManager.Container).FindLink(database.ConnectionSupport, database.Name);
    }

    private void OnLinkStatus(ICommand command, ref CommandStatus status, object instance)
    {
      command.Enabled = true;
      status = CommandStatus.Handled;
    }
  }
}
