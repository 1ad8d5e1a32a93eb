/*
 * Wires the results' Delete and FindInDbExplorer commands, both in the SqlSearch group, to an
 * ISearchResultsView. Each command has an execute handler that acts on the view and an update
 * handler that sets whether it is enabled. The command instance is read as the IDbObject sequence
 * to act on.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Search.Contracts;

namespace Search.ViewModels
{
 /// <summary>
 /// The commands of the results' context menu: Delete drops the selected objects, Find in
 /// Database Explorer shows the selected one.
 /// </summary>
 internal class SearchCommandTarget : CommandTarget
 {
  public const string Group = "SqlSearch";
  public const string DeleteCommand = "Delete";
  public const string FindInDbExplorerCommand = "FindInDbExplorer";

  private readonly ISearchResultsView view;

  public SearchCommandTarget(ISearchResultsView view)
  {
   this.view = view;
   // Menu entries must use these same name and group strings to reach the handlers.
   RegisterCommandHandlers(DeleteCommand, Group, OnDelete, OnUpdateDelete);
   RegisterCommandHandlers(FindInDbExplorerCommand, Group, OnFindInDbExplorer, OnUpdateFindInDbExplorer);
  }

  private static IEnumerable<IDbObject> Objects(object instance)
  {
   // Anything that is not an IDbObject sequence, null included, becomes an empty sequence, so the
   // view never receives null.
   return instance as IEnumerable<IDbObject> ?? Enumerable.Empty<IDbObject>();
  }

  private void OnDelete(ICommand command, ref CommandStatus status, object instance)
  {
   view.DeleteObjects(Objects(instance));
   // Every handler reports Success, even when the view has nothing to act on.
   status = CommandStatus.Success;
  }

  private void OnUpdateDelete(ICommand command, ref CommandStatus status, object instance)
  {
   command.Enabled = view.CanDeleteObjects(Objects(instance));
   status = CommandStatus.Success;
  }

  private void OnFindInDbExplorer(ICommand command, ref CommandStatus status, object instance)
  {
   view.NavigateToExplorer(Objects(instance));
   status = CommandStatus.Success;
  }

  private void OnUpdateFindInDbExplorer(ICommand command, ref CommandStatus status, object instance)
  {
   // Unlike Delete, the enabled state ignores the objects passed in and asks only the view.
   command.Enabled = view.CanNavigateToSource();
   status = CommandStatus.Success;
  }
 }
}
