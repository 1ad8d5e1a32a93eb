/*
 * Keeps search results for a panel and backs the panel's commands on them. The constructor
 * registers itself with the panel, starts an empty result list and sets the pre-search status. The
 * result list changes type with the search mode: Clear picks the object-item or simple-item list,
 * and AddResult appends to it under a lock. SetConnection stores the database connection that
 * every command check needs. PropertyChanged is raised only for "SelectedItem" and "Items".
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Search.Contracts;
using Search.Placeholders;
using Search.Models;
using System.Drawing;
using Devart.Shell;

namespace Search.ViewModels
{
 internal class SearchResultsViewModel : System.ComponentModel.INotifyPropertyChanged, ISearchResultsView
 {
  private bool isFilterActive;
  private ISearchPanel searchPanel;
  private SearchItem selectedItem;
  private SearchContext searchContext;
  private SearchCommandTarget commandTarget;
  private Devart.SytaTor.IDataConnectionSupport dataConnection;
  private bool useObjectExplorer;
  /// <summary>
  /// Holds a BindingList of either ObjectResultItem or SimpleResultItem; the IBindingList type lets
  /// one field hold both.
  /// </summary>
  private System.ComponentModel.IBindingList items;
  private string statusText;
  private bool isBusy;
  /// <summary>
  /// Backing field for the explicit event accessors; it is null while nobody subscribes, so each
  /// raise checks it first.
  /// </summary>
  private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
  public SearchResultsViewModel(SearchContext context, ISearchPanel panel)
  {
   useObjectExplorer = false;
   searchPanel = panel;
   // The panel gets this instance before searchContext and Items are assigned.
   searchPanel.SetViewModel(this);
   searchContext = context;
   isFilterActive = false;
   // Starts as the object-item list whatever the mode; Clear swaps in the simple list once the
   // mode is Objects.
   Items = new BindingList<ObjectResultItem>();
   commandTarget = new SearchCommandTarget(this);
   SelectedItem = null;
   SetStatusText(Devart.SytaTor.CommonServicesSR.SqlSearchTextBeforeSearch);
   SetIsBusy(false);
  }

  public System.ComponentModel.IBindingList Items { get { return items; } set { items = value; } }

  public SearchItem SelectedItem
  {
   get { return selectedItem; }
   // Raises the event on every assignment, even when the value is unchanged.
   set
   {
    selectedItem = value;
    if (propertyChanged != null)
    {
     propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedItem"));
    }
   }
  }

  public string GetStatusText() { return statusText; }
  public void SetStatusText(string value) { statusText = value; }
  public bool GetIsBusy() { return isBusy; }
  public void SetIsBusy(bool value) { isBusy = value; }
  public bool GetIsFilterActive() { return isFilterActive; }
  /// <summary>
  /// Tells the panel on every call, changed or not.
  /// </summary>
  public void SetIsFilterActive(bool value)
  {
   isFilterActive = value;
   searchPanel.OnFilterActiveChanged();
  }

  public Devart.SytaTor.ObjectSearchMode SearchMode { get { return searchContext.ObjectSearchMode; } }
  public bool UseObjectExplorer { get { return useObjectExplorer; } }
  /// <summary>
  /// Commands need both the connection wrapper and its inner DataConnection to be non-null.
  /// </summary>
  public bool IsCommandEnable { get { return dataConnection != null && dataConnection.DataConnection != null; } }

  /// <summary>
  /// Returns true when there is no connection or the provider's container has no
  /// ISearchResultItemProvider; otherwise the registered provider decides.
  /// </summary>
  public bool CanBindProperty(string propertyName)
  {
   if (dataConnection != null)
   {
    Devart.Shell.IIocContainer container = Devart.Shell.ServiceManager.GetContainer(dataConnection.Provider);
    if (container.IsRegistered<Devart.SytaTor.ISearchResultItemProvider>())
    {
     return container.Resolve<Devart.SytaTor.ISearchResultItemProvider>().IsBindableProperty(propertyName);
    }
   }
   return true;
  }

  /// <summary>
  /// Shows a popup only when the selection has a database object, passing it as a one-element list
  /// and routing commands through commandTarget.
  /// </summary>
  public void ShowContextMenu(Point position)
  {
   if (SelectedItem != null)
   {
    Devart.SytaTor.DbObjects.IDbObject dbObject = SelectedItem.GetDbObject();
    if (dbObject != null)
    {
     List<Devart.SytaTor.DbObjects.IDbObject> popupData = new List<Devart.SytaTor.DbObjects.IDbObject> { dbObject };
     Devart.Shell.ServiceManager.CommandBars.ShowPopup(position, popupData, commandTarget);
    }
   }
  }

  /// <summary>
  /// Order matters: Clear reads the current search mode to choose the list type, and the explorer
  /// flag is recomputed only for a non-null connection, so a null connection keeps the old value.
  /// </summary>
  public void SetConnection(Devart.SytaTor.IDataConnectionSupport connection, bool refreshEnable)
  {
   SetStatus(string.Empty);
   dataConnection = connection;
   Clear();
   if (dataConnection != null)
   {
    // True when the explorer service has no window.
    useObjectExplorer = (Devart.Shell.ServiceManager.GetContainer(dataConnection.Provider).Resolve<Devart.SytaTor.IExplorerService>().Window == null);
   }
   searchPanel.SetRefreshEnabled(refreshEnable);
  }

  /// <summary>
  /// Acts only on an empty list: sets the no-matches status with busy cleared and disables refresh.
  /// </summary>
  public void NotifyIfEmpty()
  {
   if (Items.Count == 0)
   {
    SetStatus(Devart.SytaTor.CommonServicesSR.SqlSearchNoMatchesFound);
    searchPanel.SetRefreshEnabled(false);
   }
  }

  public void AddResult(Devart.SytaTor.IFindObjectResult result)
  {
   // The same lock is taken by DeleteObjects, so adds and removals do not interleave.
   lock (this)
   {
    // Attribute modes and the data search add object result items and Objects mode adds simple
    // items; any other mode adds nothing and raises no event.
    if (searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Attributes || searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Attributes_AbsoluteMatch || searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.DataSearch)
    {
     ObjectResultItem objectItem = new ObjectResultItem(result, searchContext.ObjectSearchMode);
     Items.Add(objectItem);
     if (propertyChanged != null)
     {
      propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Items"));
     }
    }
    else if (searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Objects)
    {
     SimpleResultItem simpleItem = new SimpleResultItem(result);
     Items.Add(simpleItem);
     if (propertyChanged != null)
     {
      propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Items"));
     }
    }
   }
  }

  public bool CanDeleteObjects(IEnumerable<Devart.SytaTor.DbObjects.IDbObject> dbObjects)
  {
   // Needs non-null objects, a ready connection and a mode other than Objects; the loop then
   // rejects any object that has an OwnerObject. An empty sequence in Attributes mode with a ready
   // connection yields true.
   bool result = dbObjects != null && IsCommandEnable && SearchMode != Devart.SytaTor.ObjectSearchMode.Objects;
   if (result)
   {
    foreach (Devart.SytaTor.DbObjects.IDbObject dbObject in dbObjects)
    {
     if (dbObject.OwnerObject != null)
     {
      result = false;
      break;
     }
    }
   }
   return result;
  }

  public void DeleteObjects(IEnumerable<Devart.SytaTor.DbObjects.IDbObject> dbObjects)
  {
   // A null sequence returns before the user is asked anything.
   if (dbObjects == null)
   {
    return;
   }
   lock (this)
   {
    // Declining the confirmation leaves both the database and the list untouched.
    if (Devart.Shell.ServiceManager.Messages.AskQuestion(null, Devart.SytaTor.DbStringsRes.ConfirmDeleteObjects))
    {
     foreach (Devart.SytaTor.DbObjects.IDbObject dbObject in dbObjects)
     {
      dataConnection.Hierarchy.DeleteObject(dbObject, false);
     }
     // ToList takes a snapshot first, because removing from the BindingList while enumerating it
     // would fail; the items removed are those IsSameObject matches with the selected item.
     foreach (ObjectResultItem resultItem in (Items as BindingList<ObjectResultItem>).Where(MatchesSelectedItem).ToList())
     {
      Items.Remove(resultItem);
     }
    }
   }
  }

  public bool CanClearAll()
  {
   // Clearing needs at least one result and no search still in progress.
   return Items.Count > 0 && !searchContext.SearchProcessing;
  }

  public bool CanNavigateToSource()
  {
   return SelectedItem != null && IsCommandEnable;
  }

  public void NavigateToExplorer(IEnumerable<Devart.SytaTor.DbObjects.IDbObject> dbObjects)
  {
   // Acts on the current selection through its Navigate.
   if (SelectedItem != null)
   {
    SelectedItem.Navigate();
   }
  }

  /// <summary>
  /// Reuses the list when it already has the right item type and otherwise replaces it. Going from
  /// Objects to Attributes finds a SimpleResultItem list, so a new ObjectResultItem list is
  /// created. Other modes leave Items alone but still raise the event.
  /// </summary>
  public void Clear()
  {
   if (searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Attributes || searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Attributes_AbsoluteMatch || searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.DataSearch)
   {
    if (Items is BindingList<ObjectResultItem>)
    {
     Items.Clear();
    }
    else
    {
     Items = new BindingList<ObjectResultItem>();
    }
   }
   else if (searchContext.ObjectSearchMode == Devart.SytaTor.ObjectSearchMode.Objects)
   {
    if (Items is BindingList<SimpleResultItem>)
    {
     Items.Clear();
    }
    else
    {
     Items = new BindingList<SimpleResultItem>();
    }
   }
   if (propertyChanged != null)
   {
    propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Items"));
   }
  }

  /// <summary>
  /// busy defaults to false, so SetConnection and NotifyIfEmpty also clear the busy flag.
  /// </summary>
  private void SetStatus(string text, bool busy = false)
  {
   SetStatusText(text);
   SetIsBusy(busy);
  }

  public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
  {
   add { propertyChanged += value; }
   remove { propertyChanged -= value; }
  }

  /// <summary>
  /// Where predicate for DeleteObjects; it compares against the field, not the property.
  /// </summary>
  private bool MatchesSelectedItem(ObjectResultItem resultItem)
  {
   return resultItem.IsSameObject(selectedItem);
  }
 }
}
