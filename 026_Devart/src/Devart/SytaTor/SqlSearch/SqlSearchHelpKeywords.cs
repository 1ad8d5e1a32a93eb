using System;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlSearch
{
	/// <summary>
	/// The help keywords of SQL Search: the topic F1 opens for the SQL Search window.
	/// </summary>
	public static class SqlSearchHelpKeywords
	{
		/// <summary>
		/// The window of SQL Search.
		/// </summary>
		public static readonly Guid SqlSearchWindowId = new Guid("B40D5583-8019-491C-B9F3-C558019EA512");

		public const string SqlSearchKeyword = "sqlsearch";

		private static readonly Dictionary<Guid, string> keywords = new Dictionary<Guid, string>();

		/// <summary>
		/// Makes the keywords known; registering again changes nothing.
		/// </summary>
		public static void Register()
		{
			lock (keywords)
			{
				keywords[SqlSearchWindowId] = SqlSearchKeyword;
			}
		}

		/// <summary>
		/// The keyword of a window; null when it has none.
		/// </summary>
		public static string GetKeyword(Guid windowId)
		{
			lock (keywords)
			{
				string keyword;
				return keywords.TryGetValue(windowId, out keyword) ? keyword : null;
			}
		}
	}
}
