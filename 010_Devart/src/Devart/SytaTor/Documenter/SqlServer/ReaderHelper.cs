using System;
using System.Data;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads catalog values by column name, converting them to the type asked for.
	/// </summary>
	internal static class ReaderHelper
	{
		/// <summary>
		/// The value of the column as T (an integer column read as long, a number as decimal, ...);
		/// the default when the row has no such column or the value is null.
		/// </summary>
		public static T GetValue<T>(this IDataReader reader, string column, T defaultValue)
		{
			return DataUtils.GetValueOrDef(reader, column, defaultValue);
		}

		/// <summary>
		/// The text of the first of the columns that has a value in the row; null when none has.
		/// </summary>
		public static string GetFirstValue(this IDataReader reader, string[] columns)
		{
			foreach (string column in columns)
			{
				string value = reader.GetValue<string>(column, null);
				if (value != null)
					return value;
			}
			return null;
		}

		/// <summary>
		/// The model of the given name in the collection (the rows come in the collection's order,
		/// so the search starts at the last index found); null when there is none.
		/// </summary>
		public static IDbObjectModel FindByName(IDescribeModelCollection models, string name, ref int index)
		{
			for (int i = 0; i < models.Count; i++)
			{
				int at = (index + i) % models.Count;
				if (string.Equals(models[at].Name, name, StringComparison.OrdinalIgnoreCase))
				{
					index = at;
					return models[at];
				}
			}
			return null;
		}
	}
}
