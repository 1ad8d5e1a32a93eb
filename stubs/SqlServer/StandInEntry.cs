// Stands in for SQL Server, which cannot run here (see StandInServer).
using System.Collections.Generic;

namespace SqlServer.StandIn
{
	/// <summary>
	/// One entry of a stand-in data file: the command-text fragment it answers and what it
	/// answers with (result sets, a row count, an error, info messages).
	/// </summary>
	public sealed class StandInEntry
	{
		private readonly List<StandInResultSet> resultSets = new List<StandInResultSet>();
		private readonly List<string> messages = new List<string>();

		internal StandInEntry(string fragment, int line)
		{
			Fragment = fragment;
			NormalizedFragment = StandInServer.Normalize(fragment);
			Line = line;
		}

		/// <summary>
		/// The fragment as the data file gives it.
		/// </summary>
		public string Fragment { get; }

		/// <summary>
		/// The fragment in lower case with white space folded, as it is matched.
		/// </summary>
		public string NormalizedFragment { get; }

		/// <summary>
		/// The line of the data file the entry starts on.
		/// </summary>
		public int Line { get; }

		/// <summary>
		/// How many times the entry answers; null answers every time.
		/// </summary>
		public int? Times { get; internal set; }

		/// <summary>
		/// How many times the entry has answered so far.
		/// </summary>
		public int Used { get; internal set; }

		/// <summary>
		/// The result sets to answer with, in order.
		/// </summary>
		public IList<StandInResultSet> ResultSets => resultSets;

		/// <summary>
		/// The row count a non-query gets; null when the data file gives none.
		/// </summary>
		public int? RowCount { get; internal set; }

		/// <summary>
		/// The error to raise, or null.
		/// </summary>
		public StandInError Error { get; internal set; }

		/// <summary>
		/// The info messages sent before the answer.
		/// </summary>
		public IList<string> Messages => messages;

		/// <summary>
		/// True while the entry may still answer.
		/// </summary>
		public bool IsAvailable => !Times.HasValue || Used < Times.Value;

		/// <summary>
		/// True when the normalized command text holds the fragment.
		/// </summary>
		internal bool Matches(string normalizedCommandText)
		{
			return normalizedCommandText.IndexOf(NormalizedFragment, System.StringComparison.Ordinal) >= 0;
		}
	}
}
