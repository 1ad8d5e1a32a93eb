using Devart.SytaTor;

namespace Search.Models
{
 /// <summary>
 /// The state of the search window's search: its mode and whether it runs.
 /// </summary>
 internal class SearchContext
 {
  private volatile bool searchProcessing;

  public SearchContext(ObjectSearchMode mode)
  {
   ObjectSearchMode = mode;
  }

  /// <summary>
  /// The window's mode (Objects, Attributes, Attributes_AbsoluteMatch, DataSearch).
  /// </summary>
  public ObjectSearchMode ObjectSearchMode { get; set; }

  public bool SearchProcessing
  {
   get { return searchProcessing; }
   set { searchProcessing = value; }
  }
 }
}
