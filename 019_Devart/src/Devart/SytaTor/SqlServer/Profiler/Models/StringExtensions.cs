using System.Text;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Text helpers of the plan's captions.
	/// </summary>
	internal static class StringExtensions
	{
		/// <summary>
		/// Puts a space before each capital letter that follows a lower-case letter or digit
		/// ("CardinalityEstimate" gives "Cardinality Estimate"); toLower also makes the words after
		/// the first lower-case.
		/// </summary>
		public static string SplitCamelCase(this string value, bool toLower)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			StringBuilder builder = new StringBuilder(value.Length + 8);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (i > 0 && char.IsUpper(c) && char.IsLetterOrDigit(value[i - 1]) && !char.IsUpper(value[i - 1]))
				{
					builder.Append(' ');
					builder.Append(toLower ? char.ToLowerInvariant(c) : c);
				}
				else
				{
					builder.Append(c);
				}
			}
			return builder.ToString();
		}
	}
}
