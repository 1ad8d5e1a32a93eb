/*
 * Builds an index name from a prefix, the owner's name and each key column's name, joined by
 * underscores, with square brackets trimmed from each part. When siblings are given and the
 * options allow it, a number is appended until the name matches no sibling's name, compared
 * without case.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Names a new index after its table and key columns ("IX_Orders_CustomerId_Date"); a name
	/// its siblings already have gets a number (unless the options say NoParam).
	/// </summary>
	internal class DbObjectNameGenerator : IDbObjectNameGenerator
	{
		public string GenerateName(IDbObject dbObject, IDbObjectCollection siblings, AppendIndexerOptions options)
		{
			if (dbObject == null)
			{
				throw new ArgumentNullException(nameof(dbObject));
			}

			var name = new StringBuilder();
			// UX_ is used for a unique index and IX_ for any other object. A null or empty owner
			// adds nothing after the prefix.
			name.Append(dbObject is IDbIndex && ((IDbIndex)dbObject).Unique ? "UX_" : "IX_").Append(Unquote(dbObject.Owner));
			IDbIndex index = dbObject as IDbIndex;
			if (index != null && index.Columns != null)
			{
				foreach (IDbObject column in index.Columns)
				{
					name.Append('_').Append(Unquote(column.Name));
				}
			}

			string result = name.ToString();
			if (siblings == null || options == AppendIndexerOptions.NoParam)
			{
				return result;
			}

			var taken = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (IDbObject sibling in siblings)
			{
				taken.Add(sibling.Name);
			}
			string unique = result;
			// Counting starts at 1 and each try appends the number to the base name, not to the
			// last try: with IX_Orders and IX_Orders_1 taken, the result is IX_Orders_2.
			for (int number = 1; taken.Contains(unique); number++)
			{
				unique = result + "_" + number;
			}
			return unique;
		}

		private static string Unquote(string name)
		{
			// Only leading and trailing brackets are trimmed, so [Orders] becomes Orders.
			return string.IsNullOrEmpty(name) ? string.Empty : name.Trim('[', ']');
		}
	}
}
