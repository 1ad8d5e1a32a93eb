using System.Text;

namespace Devart.SytaTor.Utils
{
	/// <summary>
	/// Text helpers of the profiler's captions.
	/// </summary>
	internal static class StringUtils
	{
		/// <summary>
		/// Splits a name written in words with capitals into words: "ClusteredIndexSeek" gives
		/// "Clustered Index Seek", "RIDLookup" gives "RID Lookup". Text that has spaces already is
		/// kept.
		/// </summary>
		public static string SplitWordBySpace(string value)
		{
			if (string.IsNullOrEmpty(value) || value.IndexOf(' ') >= 0)
			{
				return value;
			}
			StringBuilder builder = new StringBuilder(value.Length + 8);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (i > 0 && char.IsUpper(c))
				{
					char previous = value[i - 1];
					bool nextIsLower = i + 1 < value.Length && char.IsLower(value[i + 1]);
					if (char.IsLower(previous) || char.IsDigit(previous) || (char.IsUpper(previous) && nextIsLower))
					{
						builder.Append(' ');
					}
				}
				builder.Append(c);
			}
			return builder.ToString();
		}
	}
}
