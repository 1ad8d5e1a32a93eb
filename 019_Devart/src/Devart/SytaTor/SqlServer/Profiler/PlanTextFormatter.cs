using System.Globalization;
using System.Text;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Turns the showplan's names (property names, enum values) into words for the hints:
	/// "EstimateRows" gives "Estimate Rows", "IndexScan" gives "Index Scan".
	/// </summary>
	internal static class PlanTextFormatter
	{
		/// <param name="lowerCaseWords">Whether every word after the first starts in lower case.</param>
		public static string FormatName(string name, bool lowerCaseWords)
		{
			if (string.IsNullOrEmpty(name))
				return name;
			StringBuilder result = new StringBuilder(name.Length + 8);
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (c == '_')
				{
					result.Append(' ');
					continue;
				}
				bool wordStart = i > 0 && char.IsUpper(c) && name[i - 1] != '_' && name[i - 1] != ' '
					&& (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1])));
				if (wordStart)
				{
					result.Append(' ');
					result.Append(lowerCaseWords ? char.ToLower(c, CultureInfo.CurrentCulture) : c);
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// A value as the hint shows it: enum names in words, other text as it is.
		/// </summary>
		public static string FormatValue(string value)
		{
			return FormatName(value, false);
		}
	}
}
