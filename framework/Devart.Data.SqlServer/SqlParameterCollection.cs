/*
 * Keeps an ordered list of SqlParameter objects for a command. Every member that takes a plain
 * object passes it through Cast, which throws InvalidCastException for null or for any other type.
 * Name lookups ignore case and one leading "@", so "@Id" and "id" find the same entry. Members
 * that take a name go through CheckIndex, which throws IndexOutOfRangeException when no parameter
 * has that name. Duplicate names are allowed, and lookups return the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace Devart.Data.SqlServer
{
	/// <summary>
	/// The parameters of a SqlCommand.
	/// </summary>
	public sealed class SqlParameterCollection : DbParameterCollection
	{
		private readonly List<SqlParameter> items = new List<SqlParameter>();

		internal SqlParameterCollection()
		{
		}

		public override int Count => items.Count;

		public override object SyncRoot => ((ICollection)items).SyncRoot;

		public new SqlParameter this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public new SqlParameter this[string parameterName]
		{
			get { return (SqlParameter)GetParameter(parameterName); }
			set { SetParameter(parameterName, value); }
		}

		public SqlParameter Add(SqlParameter value)
		{
			// There is no duplicate or name check here, so the same parameter or name can be added
			// twice.
			items.Add(value);
			return value;
		}

		public SqlParameter Add(string parameterName, SqlType sqlType)
		{
			return Add(new SqlParameter(parameterName, sqlType));
		}

		public SqlParameter AddWithValue(string parameterName, object value)
		{
			return Add(new SqlParameter(parameterName, value));
		}

		public override int Add(object value)
		{
			items.Add(Cast(value));
			// Returns the new item's position: adding to a list of two items returns 2.
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				// Each element goes through Add(object), so a bad element throws only after the
				// earlier elements have already been added.
				Add(value);
			}
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			// Returns false instead of throwing when the object isn't a SqlParameter. Matching
			// uses Equals, which SqlParameter doesn't override.
			return value is SqlParameter p && items.Contains(p);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override int IndexOf(object value)
		{
			// Returns -1 instead of throwing when the object isn't a SqlParameter.
			return value is SqlParameter p ? items.IndexOf(p) : -1;
		}

		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// Both sides are stripped before comparing: the stored "@ID" matches "id", because
				// it becomes "ID" against "id" ignoring case.
				if (string.Equals(Strip(items[i].ParameterName), Strip(parameterName), StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, Cast(value));
		}

		public override void Remove(object value)
		{
			// Removing a parameter that isn't in the list does nothing. A non-SqlParameter object
			// throws.
			items.Remove(Cast(value));
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			// A missing name throws from CheckIndex before anything is removed.
			RemoveAt(CheckIndex(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return items[CheckIndex(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = Cast(value);
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			// Replaces the first parameter whose name matches. The new parameter's own name is not
			// checked.
			items[CheckIndex(parameterName)] = Cast(value);
		}

		private int CheckIndex(string parameterName)
		{
			int index = IndexOf(parameterName);
			if (index < 0)
			{
				throw new IndexOutOfRangeException("A SqlParameter with ParameterName '" + parameterName + "' is not contained by this SqlParameterCollection.");
			}
			return index;
		}

		private static string Strip(string name)
		{
			// Strips only one "@", so "@@x" becomes "@x". Null stays null.
			return name != null && name.StartsWith("@", StringComparison.Ordinal) ? name.Substring(1) : name;
		}

		private static SqlParameter Cast(object value)
		{
			if (value is SqlParameter p)
			{
				return p;
			}
			throw new InvalidCastException("The SqlParameterCollection only accepts non-null SqlParameter type objects.");
		}
	}
}
