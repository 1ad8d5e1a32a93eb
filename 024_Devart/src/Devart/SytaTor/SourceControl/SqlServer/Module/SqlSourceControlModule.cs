using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// The SQL Server plug-in of source control; the module loads only when the SourceControl
  /// feature is available. It adds the source-control commands for SQL, both on the database
  /// selected in the explorer: the link command hands the link (IDatabaseToVersionControlLink) to
  /// ISourceControlService.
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
        commands.Add(LinkCommand, CommandGroup, CommandGroup, "Link Database to Source Control...", "Links the database to a folder of a repository", -1, CommandBehaviour.RequiresDatabase);
      if (!commands.Contains(ShowCommand, CommandGroup))
        commands.Add(ShowCommand, CommandGroup, CommandGroup, "Source Control", "Shows the changes of the linked database", -1, CommandBehaviour.RequiresDatabase);
    }

    public override void Attach(IShellIntegration shellIntegration)
    {
      base.Attach(shellIntegration);
      this.CommandTarget.RegisterCommandHandlers(LinkCommand, CommandGroup, this.OnLink, this.OnLinkStatus);
      this.CommandTarget.RegisterCommandHandlers(ShowCommand, CommandGroup, this.OnShow, this.OnShowStatus);
    }

    /// <summary>
    /// The command's object is a link made elsewhere, or the database (an IDatabase with its
    /// connection) to link: a form then asks the working folder, the workflow and the
    /// static-data tables.
    /// </summary>
    private void OnLink(ICommand command, ref CommandStatus status, object instance)
    {
      IDatabaseToVersionControlLink link = instance as IDatabaseToVersionControlLink ?? this.AskLink(instance as IDatabase);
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

    /// <summary>
    /// The link of the database the user gives in the form, with the static-data tables ticked
    /// there; null when the form is cancelled or the working-folder client refuses the folder
    /// (its error is shown).
    /// </summary>
    private IDatabaseToVersionControlLink AskLink(IDatabase database)
    {
      if (database == null || database.ConnectionSupport == null)
        return null;
      LinkStaticDataViewModel staticDataPage = ServiceManager.Container.Resolve<LinkStaticDataViewModel>();
      staticDataPage.Database = database;
      using (LinkDatabaseForm form = new LinkDatabaseForm(database.Name, staticDataPage))
      {
        if (form.ShowDialog(ServiceManager.MainWindow) != DialogResult.OK)
          return null;
        RepositoryInfo repository = new RepositoryInfo(Path.GetFileName((form.Folder ?? string.Empty).TrimEnd('/', '\\')), VersionControlType.WorkingFolder, form.Folder);
        try
        {
          using (IVersionControlClient client = VersionControlFactory.CreateClient(repository))
            client.ConnectAsync().Wait();
        }
        catch (AggregateException ex)
        {
          ServiceManager.HandleException(this, ex.InnerException);
          return null;
        }
        DatabaseToVersionControlLink link = new DatabaseToVersionControlLink(Guid.NewGuid(), new DataConnectionModel(database.ConnectionSupport.Provider, database.ConnectionSupport.ConnectionString), database.Name, repository, null, form.Workflow);
        foreach (string table in form.StaticDataTables)
          link.StaticDataTables.Add(table);
        return link;
      }
    }

    private void OnLinkStatus(ICommand command, ref CommandStatus status, object instance)
    {
      command.Enabled = true;
      status = CommandStatus.Handled;
    }
  }
}
