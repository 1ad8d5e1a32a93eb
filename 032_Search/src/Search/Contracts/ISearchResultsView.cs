/*
 * Declares what a search results view offers its callers: the search mode, an explorer flag, a
 * command-ready flag, and deleting, navigating and clearing database objects.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;

namespace Search.Contracts
{
 internal interface ISearchResultsView
 {
  ObjectSearchMode SearchMode { get; }
  bool UseObjectExplorer { get; }
  bool IsCommandEnable { get; }
  bool CanDeleteObjects(IEnumerable<IDbObject> p0);
  void DeleteObjects(IEnumerable<IDbObject> p0);
  bool CanNavigateToSource();
  void NavigateToExplorer(IEnumerable<IDbObject> p0);
  bool CanClearAll();
  void Clear();
 }
}
