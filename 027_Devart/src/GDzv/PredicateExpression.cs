/*
 * Builds a trace filter as an ordered list that alternates predicates or nested expressions with
 * boolean operators, and renders it as parenthesized text. Each Add method checks the new item
 * against the one before it. A predicate or sub-expression may only go first or after an operator,
 * and an operator may only follow a predicate, except that Not may open an empty list. Typed Add
 * overloads wrap their raw value in a PredicateValue of the column's or source's type, while
 * AddDeclaration replays existing declarations through the same checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace;
namespace GDzv;
internal class PredicateExpression : IPredicateDeclaration, IEnumerable<IPredicateDeclaration>, IEnumerable
{
	/// <summary>
	/// Holds comparisons, nested expressions and operators in the order they will be rendered.
	/// </summary>
	private List<IPredicateDeclaration> items = new List<IPredicateDeclaration>();
	public bool IsEmpty
	{
		get
		{
			return items.Count == 0;
		}
	}
	/// <summary>
	/// A nested expression renders inside its own parentheses, which gives grouping such as "(p1 op
	/// (p2 op p3))".
	/// </summary>
	public PredicateExpression AddExpression(PredicateExpression expression)
	{
		if (items.Count > 0 && items.Last().GetType() != typeof(PredicateBooleanOperator))
		{
			throw new ArgumentException("The predicate expression must follow the operator.");
		}
		items.Add(expression);
		return this;
	}
	/// <summary>
	/// PredicateValue turns the value into text using the column's type, so 5 and "5" render the
	/// same, as "(5)", for an int32 column.
	/// </summary>
	public PredicateExpression AddColumnPredicate(EventColumn column, PredicateComparator comparator, object value)
	{
		return AppendColumnPredicate(column, comparator, new PredicateValue(value, column.Type));
	}
	public PredicateExpression AddColumnPredicate(EventColumn column, PredicateComparator comparator, string value)
	{
		return AppendColumnPredicate(column, comparator, new PredicateValue(value, column.Type));
	}
	public PredicateExpression AddColumnPredicate(EventColumn column, PredicateComparator comparator, int value)
	{
		return AppendColumnPredicate(column, comparator, new PredicateValue(value, column.Type));
	}
	public PredicateExpression AddSourcePredicate(PredicateSource source, PredicateComparator comparator, object value)
	{
		return AppendSourcePredicate(source, comparator, new PredicateValue(value, source.Type));
	}
	public PredicateExpression AddSourcePredicate(PredicateSource source, PredicateComparator comparator, string value)
	{
		return AppendSourcePredicate(source, comparator, new PredicateValue(value, source.Type));
	}
	public PredicateExpression AddSourcePredicate(PredicateSource source, PredicateComparator comparator, int value)
	{
		return AppendSourcePredicate(source, comparator, new PredicateValue(value, source.Type));
	}
	/// <summary>
	/// On an empty list only Not is accepted; after an operator every operator is rejected, so two
	/// operators never stand side by side.
	/// </summary>
	public PredicateExpression AddOperator(PredicateOperatorName operatorName)
	{
		if (items.Count > 0)
		{
			if (items.Last().GetType() == typeof(PredicateBooleanOperator))
			{
				throw new ArgumentException($"The '{operatorName}' operator can't follow the '{items.Last()}' operator. The '{operatorName}' operator must follow the predicate of expression.");
			}
		}
		else if (operatorName != PredicateOperatorName.Not)
		{
			throw new ArgumentException($"The '{operatorName}' operator can not be first.");
		}
		items.Add(new PredicateBooleanOperator(operatorName));
		return this;
	}
	public IEnumerator<IPredicateDeclaration> GetEnumerator()
	{
		return (IEnumerator<IPredicateDeclaration>)items.GetEnumerator();
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return items.GetEnumerator();
	}
	/// <summary>
	/// Renders the whole expression and compares its length with 2646 minus the lengths of the two
	/// literal strings and 10; an empty expression is checked first and never exceeds the limit,
	/// because rendering it would throw.
	/// </summary>
	public bool ExceedsMaxLength()
	{
		if (items.Count == 0)
		{
			return false;
		}
		StringBuilder stringBuilder = new StringBuilder();
		((IPredicateDeclaration)this).ToString(stringBuilder);
		int reservedLength = "[CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.client_app_name".Length + "Devart sytaTor SQL Server Profiler".Length;
		int maxLength = 2646 - (reservedLength + 10);
		return stringBuilder.Length > maxLength;
	}
	/// <summary>
	/// Returns an empty string for an empty expression instead of letting the rendering throw.
	/// </summary>
	public override string ToString()
	{
		if (items.Count == 0)
		{
			return string.Empty;
		}
		StringBuilder stringBuilder = new StringBuilder();
		((IPredicateDeclaration)this).ToString(stringBuilder);
		return stringBuilder.ToString();
	}
	/// <summary>
	/// Removes every predicate and operator.
	/// </summary>
	internal void Clear()
	{
		items.Clear();
	}
	/// <summary>
	/// Removes at most one operator from the end; since operators are never adjacent, the
	/// expression then no longer ends on one.
	/// </summary>
	internal void RemoveTrailingOperator()
	{
		if (items.Count > 0 && items.Last().GetType() == typeof(PredicateBooleanOperator))
		{
			items.RemoveAt(items.Count - 1);
		}
	}
	/// <summary>
	/// Sorts a declaration by its runtime type: operators go through AddOperator, comparisons are
	/// re-added with their existing value, and the kind of source picks the column or source path;
	/// anything else throws InvalidCastException.
	/// </summary>
	internal void AddDeclaration(IPredicateDeclaration predicate)
	{
		Argument.VerifyNotNull(predicate, "predicate");
		if (!(predicate is PredicateBooleanOperator operatorItem))
		{
			if (!(predicate is ComparisonPredicateDeclaration predicateItem))
			{
				throw new InvalidCastException("The argument can only be operator or predicate.");
			}
			if (!(predicateItem.Source is EventColumn dataSourceColumn))
			{
				if (!(predicateItem.Source is PredicateSource eventColumn))
				{
					throw new InvalidCastException("The source of predicate can only be column of event or predicate source.");
				}
				AppendSourcePredicate(eventColumn, predicateItem.Comparator, predicateItem.Value);
			}
			else
			{
				AppendColumnPredicate(dataSourceColumn, predicateItem.Comparator, predicateItem.Value);
			}
		}
		else
		{
			AddOperator((PredicateOperatorName)operatorItem);
		}
	}
	/// <summary>
	/// Besides the order check, a typed comparator must be able to compare the column's type, and
	/// only columns whose ColumnType is "data" are accepted; a comparator with a null Type skips
	/// the type check.
	/// </summary>
	private PredicateExpression AppendColumnPredicate(EventColumn column, PredicateComparator comparator, PredicateValue value)
	{
		if (items.Count > 0 && items.Last().GetType() != typeof(PredicateBooleanOperator))
		{
			throw new ArgumentException("The predicate must follow the operator.");
		}
		if (comparator.Type != null && !DataType.CanCompare(column.Type, comparator.Type))
		{
			throw new ArgumentException("The comparator and source column must have the same data type, and the data type of the source cannot be converted.");
		}
		if (column.ColumnType != "data")
		{
			throw new ArgumentException("The usage method of event column can be only 'data'.");
		}
		items.Add(new ComparisonPredicateDeclaration(column, comparator, value));
		return this;
	}
	/// <summary>
	/// Same checks as AppendColumnPredicate except the "data" column rule, which has no counterpart
	/// for sources.
	/// </summary>
	private PredicateExpression AppendSourcePredicate(PredicateSource source, PredicateComparator comparator, PredicateValue value)
	{
		if (items.Count > 0 && items.Last().GetType() != typeof(PredicateBooleanOperator))
		{
			throw new ArgumentException("The predicate must follow the operator.");
		}
		if (comparator.Type != null && !DataType.CanCompare(source.Type, comparator.Type))
		{
			throw new ArgumentException("The comparator and source column must have the same data type, and the data type of the source cannot be converted.");
		}
		items.Add(new ComparisonPredicateDeclaration(source, comparator, value));
		return this;
	}
	/// <summary>
	/// Each item is written followed by a space and the last space is then removed, so the three
	/// items a, op, b give "(a op b)"; an empty list throws because there is nothing to wrap.
	/// </summary>
	void IPredicateDeclaration.ToString(StringBuilder sb)
	{
		if (items.Count == 0)
		{
			throw new InvalidOperationException("There is no predicate expression.");
		}
		sb.Append('(');
		for (int i = 0; i < items.Count; i++)
		{
			items[i].ToString(sb);
			sb.Append(' ');
		}
		sb.Remove(sb.Length - 1, 1);
		sb.Append(')');
	}
}
