using System;
using System.Data;
using System.Globalization;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Reads the catalog rows' values by column name.
	/// </summary>
	internal static class DataUtils
	{
		/// <summary>
		/// The value of the column as T; the default when the row has no such column, the value is
		/// null, or it is empty text and T is no text.
		/// </summary>
		public static T GetValueOrDef<T>(IDataReader reader, string column, T defaultValue)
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
			if (type == typeof(string))
				return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
			string text = value as string;
			if (text != null && text.Trim().Length == 0)
				return defaultValue;
			if (type == typeof(bool) && text != null && (text.Trim() == "0" || text.Trim() == "1"))
				return (T)(object)(text.Trim() == "1");
			return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
