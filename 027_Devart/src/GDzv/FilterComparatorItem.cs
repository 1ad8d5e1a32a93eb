/*
 * Wraps a predicate comparator as a filter grid choice: it shows the environment's caption for the
 * comparator, and the explicit cast hands back the wrapped comparator.
 */
using Devart.ComponentModel;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal class FilterComparatorItem
  {
    private PredicateComparator comparator;

    public string Name { get; private set; }

    public FilterComparatorItem(PredicateComparator comparator, ProfilerEnvironment formatter)
    {
      Argument.VerifyNotNull(comparator, nameof (comparator));
      this.comparator = comparator;
      this.Name = formatter.GetObjectCaption(this.comparator.Name);
    }

    public override string ToString() => this.Name;

    public static explicit operator PredicateComparator(FilterComparatorItem item) => item.comparator;

    /// <summary>
    /// A comparator with no type gives false here, and GetValueType then returns null.
    /// </summary>
    public bool HasValueType() => this.comparator.Type != (DataType) null;

    public DataType GetValueType() => this.comparator.Type;
  }
}
