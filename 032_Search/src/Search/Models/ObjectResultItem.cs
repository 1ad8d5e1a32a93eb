using Devart.SytaTor;

namespace Search.Models
{
 /// <summary>
 /// A row of a search in definitions or data: the object and where the text was found.
 /// </summary>
 internal class ObjectResultItem : SearchItem
 {
  private readonly ObjectSearchMode searchMode;

  public ObjectResultItem(IFindObjectResult result, ObjectSearchMode searchMode)
   : base(result)
  {
   this.searchMode = searchMode;
  }

  /// <summary>
  /// The text that matched: a column of a data search; empty when the definition matched.
  /// </summary>
  public string FoundIn { get { return Result.FoundText; } }

  /// <summary>
  /// The mode of the search that found it.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  public ObjectSearchMode SearchMode { get { return searchMode; } }
 }
}
