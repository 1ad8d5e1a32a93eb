/*
 * Represents a logical operator choice for a filter row and converts between the predicate
 * operator enum and its text, such as "AND NOT". A shared Empty instance, built by the private
 * constructor, stands for no operator. Code compares it by reference, and it shows as an empty
 * string. Parse turns operator text from a template into the enum. The explicit cast gives the
 * enum back from a chosen item.
 */
using Devart;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;
using System;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal class FilterOperatorItem
  {
    /// <summary>
    /// Empty's operatorName keeps the enum's default value, so the cast returns that value for it.
    /// Callers test for Empty by reference or with IsSpecified instead.
    /// </summary>
    public static FilterOperatorItem Empty = new FilterOperatorItem();
    private PredicateOperatorName operatorName;

    public FilterOperatorItem(PredicateOperatorName op)
    {
      // Rejects values the enum does not define, such as an arbitrary cast integer, when the item
      // is built.
      FilterOperatorItem.VerifyOperator(op);
      this.operatorName = op;
    }

    private FilterOperatorItem()
    {
    }

    public static explicit operator PredicateOperatorName(FilterOperatorItem model)
    {
      Argument.VerifyNotNull(model, nameof (model));
      return model.operatorName;
    }

    private static void VerifyOperator(PredicateOperatorName op)
    {
      if (!Enum.IsDefined(typeof (PredicateOperatorName), (object) op))
        throw new ArgumentException("Specified operator doesn't exist in PredicateOperatorName enumeration.", nameof (op));
    }

    public static bool IsSpecified(FilterOperatorItem model) => model != null && !object.ReferenceEquals((object) model, (object) FilterOperatorItem.Empty);

    public override string ToString() => object.ReferenceEquals((object) this, (object) FilterOperatorItem.Empty) ? string.Empty : this.GetOperatorText(this.operatorName);

    public static PredicateOperatorName Parse(string name)
    {
      Devart.Shell.Guard.ArgumentNotNullOrEmpty(name, nameof (name));
      // Matching is ordinal and case-sensitive, so "not" throws. Each text here is the one
      // GetOperatorText returns for the same value, so text and enum round-trip.
      if (string.Equals(name, "NOT", StringComparison.Ordinal))
        return PredicateOperatorName.Not;
      if (string.Equals(name, "AND", StringComparison.Ordinal))
        return PredicateOperatorName.And;
      if (string.Equals(name, "AND NOT", StringComparison.Ordinal))
        return PredicateOperatorName.AndNot;
      if (string.Equals(name, "OR", StringComparison.Ordinal))
        return PredicateOperatorName.Or;
      if (string.Equals(name, "OR NOT", StringComparison.Ordinal))
        return PredicateOperatorName.OrNot;
      throw new InvalidOperationException(string.Format("The '{0}' is not recognized as an operator of predicate.", (object) name));
    }

    private string GetOperatorText(PredicateOperatorName op)
    {
      switch (op)
      {
        case PredicateOperatorName.Not:
          return "NOT";
        case PredicateOperatorName.And:
          return "AND";
        case PredicateOperatorName.AndNot:
          return "AND NOT";
        case PredicateOperatorName.Or:
          return "OR";
        case PredicateOperatorName.OrNot:
          return "OR NOT";
        default:
          throw new InvalidOperationException("Unknown the name of operator.");
      }
    }
  }
}
