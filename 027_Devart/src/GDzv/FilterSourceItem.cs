using Devart.ComponentModel;

namespace GDzv
{
  /// <summary>
  /// Wraps either an event column or a predicate source. The explicit casts return null for the
  /// other kind or for a null item.
  /// </summary>
  internal class FilterSourceItem
  {
    private object item;

    public string Name { get; private set; }

    public static explicit operator gsQl(FilterSourceItem sourceItem) => sourceItem == null ? (gsQl) null : sourceItem.item as gsQl;

    public static explicit operator IsVE(FilterSourceItem sourceItem) => sourceItem == null ? (IsVE) null : sourceItem.item as IsVE;

    public FilterSourceItem(IsVE source, Yso9 formatter)
    {
      Argument.VerifyNotNull(source, nameof (source));
      Argument.VerifyNotNull(formatter, nameof (formatter));
      this.item = (object) source;
      // Name is the formatted display text; RebindFilters matches on the raw names of the wrapped
      // objects instead.
      this.Name = formatter.jsoY(source.Name);
    }

    public FilterSourceItem(gsQl column, Yso9 formatter)
    {
      Argument.VerifyNotNull(column, nameof (column));
      Argument.VerifyNotNull(formatter, nameof (formatter));
      this.item = (object) column;
      this.Name = formatter.jsoY(column.Name);
    }

    public override string ToString() => this.Name;

    /// <summary>
    /// Returns null when the wrapped object is neither a column nor a predicate source.
    /// </summary>
    public zs0i GetValueType()
    {
      gsQl column = this.item as gsQl;
      return column != null ? column.hsQh() : this.item is IsVE source ? source.OsVX() : (zs0i) null;
    }
  }
}
