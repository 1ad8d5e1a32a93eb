using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Common
{
	/// <summary>
	/// The help topics of the help keywords that modules register: web topic names and topic
	/// numbers.
	/// </summary>
	public static class CommonHelpKeywords
	{
		private static readonly Dictionary<string, string> webKeywords = new Dictionary<string, string>();
		private static readonly Hashtable keywords = new Hashtable();

		/// <summary>
		/// Adds keywords and their web help topic names; a keyword given again gets the new topic.
		/// </summary>
		public static void AddWebKeywordTable(IDictionary<string, string> table)
		{
			lock (webKeywords)
			{
				foreach (KeyValuePair<string, string> pair in table)
				{
					webKeywords[pair.Key] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Adds keywords and their help topic numbers.
		/// </summary>
		public static void AddKeywordTable(Hashtable table)
		{
			lock (keywords)
			{
				foreach (DictionaryEntry entry in table)
				{
					keywords[entry.Key] = entry.Value;
				}
			}
		}
	}
}
