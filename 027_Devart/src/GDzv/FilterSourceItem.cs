/*
 * Wraps either a predicate source or an event column as one filter source choice, captioned by the
 * environment. Each explicit cast returns the held object only when it is of that kind. Otherwise,
 * or for a null item, it returns null, and callers use this to find which kind is held.
 * GetValueType reads the type from whichever kind is held.
 */
using Devart.ComponentModel;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal class FilterSourceItem
  {
    /// <summary>
    /// Holds exactly one of the two kinds, set once by the constructor that was called.
    /// </summary>
    private object item;

    public string Name { get; private set; }

    public static explicit operator EventColumn(FilterSourceItem sourceItem) => sourceItem == null ? (EventColumn) null : sourceItem.item as EventColumn;

    public static explicit operator PredicateSource(FilterSourceItem sourceItem) => sourceItem == null ? (PredicateSource) null : sourceItem.item as PredicateSource;

    public FilterSourceItem(PredicateSource source, ProfilerEnvironment formatter)
    {
      Argument.VerifyNotNull(source, nameof (source));
      Argument.VerifyNotNull(formatter, nameof (formatter));
      this.item = (object) source;
      this.Name = formatter.GetObjectCaption(source.Name);
    }

    public FilterSourceItem(EventColumn column, ProfilerEnvironment formatter)
    {
      Argument.VerifyNotNull(column, nameof (column));
      Argument.VerifyNotNull(formatter, nameof (formatter));
      this.item = (object) column;
      this.Name = formatter.GetObjectCaption(column.Name);
    }

    public override string ToString() => this.Name;

    public DataType GetValueType()
    {
      EventColumn column = this.item as EventColumn;
      return column != null ? column.Type : this.item is PredicateSource source ? source.Type : (DataType) null;
    }
  }
}
