using System;
using Search.Contracts;
using Search.Models;
using Search.ViewModels;

namespace SearchResults
{
 /// <summary>
 /// The results view model as the results view shows it: the text shown while there are no
 /// rows, the columns shown and the grouping by object type.
 /// </summary>
 internal class SearchModel : SearchResultsViewModel
 {
  public SearchModel(SearchContext context, ISearchPanel panel)
   : base(context, panel)
  {
  }

  /// <summary>
  /// The status text, shown in place of the rows while there are none; null when there are
  /// rows.
  /// </summary>
  public string GetEmptyContent()
  {
   return IsEmptyContent() ? GetStatusText() : null;
  }

  public bool IsEmptyContent()
  {
   return Items == null || Items.Count == 0;
  }

  /// <summary>
  /// The row's position is no column; the provider may hide others.
  /// </summary>
  public bool IsDisplayedColumn(string fieldName)
  {
   return !string.Equals(fieldName, "Position", StringComparison.Ordinal) && CanBindProperty(fieldName);
  }

  /// <summary>
  /// The rows are grouped by object type once there are any.
  /// </summary>
  public bool IsGrouping()
  {
   return !IsEmptyContent();
  }
 }
}
