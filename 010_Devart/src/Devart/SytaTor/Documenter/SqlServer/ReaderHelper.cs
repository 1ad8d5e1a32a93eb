using System;
using System.Data;
using System.Globalization;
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
			int ordinal;
			try
			{
				ordinal = reader.GetOrdinal(column);
			}
			catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentException)
			{
				return defaultValue;
			}
			if (ordinal < 0 || reader.IsDBNull(ordinal))
				return defaultValue;
			object value = reader.GetValue(ordinal);
			if (value is T)
				return (T)value;
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (type == typeof(bool) && value is string)
				value = ((string)value) == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
			return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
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
