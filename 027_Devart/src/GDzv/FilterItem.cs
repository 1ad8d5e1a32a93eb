/*
 * Holds one row of the trace filter grid: the operator that joins it to the row before, its event,
 * source and comparator, the pattern, and the result of the last check. Validate checks the
 * operator against the row's position first, then the remaining fields in a fixed order, and
 * reports only the first gap as a column name and a message. IsValid just replays the stored
 * result, so it stays false until a Validate call succeeds.
 */
using Devart.SytaTor.SqlServer.Trace.Filter;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal class FilterItem
  {
    private bool isValid;

    public FilterOperatorItem Operator { get; set; }

    public EventsListItem Event { get; set; }

    public FilterSourceItem Source { get; set; }

    public FilterComparatorItem Comparator { get; set; }

    public string Pattern { get; set; }

    public bool IsValid() => this.isValid;

    /// <summary>
    /// isFirst marks a row that opens its event's predicate chain. Such a row may have no operator
    /// or NOT. Any later row needs an operator that is set, is not Empty and is not NOT.
    /// </summary>
    public bool Validate(bool isFirst, out string column, out string error)
    {
      // Cleared first, so any early return leaves the row invalid.
      this.isValid = false;
      if (isFirst)
      {
        if (this.Operator != null && !object.ReferenceEquals((object) this.Operator, (object) FilterOperatorItem.Empty) && (PredicateOperatorName) this.Operator != PredicateOperatorName.Not)
        {
          column = "Operator";
          error = "Only NOT operator can be first.";
          return false;
        }
      }
      else if (this.Operator == null || object.ReferenceEquals((object) this.Operator, (object) FilterOperatorItem.Empty) || (PredicateOperatorName) this.Operator == PredicateOperatorName.Not)
      {
        column = "Operator";
        error = "Operator can not be empty or NOT operator.";
        return false;
      }
      if (this.Event == null)
      {
        column = "Event";
        error = "Event must be specified.";
        return false;
      }
      if (this.Source == null)
      {
        column = "Source";
        error = "Source must be specified.";
        return false;
      }
      if (this.Comparator == null)
      {
        column = "Comparator";
        error = "Comparator must be specified.";
        return false;
      }
      if (string.IsNullOrEmpty(this.Pattern))
      {
        column = "Pattern";
        error = "Pattern must be specified.";
        return false;
      }
      column = (string) null;
      error = (string) null;
      this.isValid = true;
      return true;
    }
  }
}
