// Stands in for SQL Server, which cannot run here (see StandInServer).
using System.Collections.Generic;

namespace SqlServer.StandIn
{
	/// <summary>
	/// What the stand-in answers one command with. A command that matches no entry gets no
	/// result set, a row count of 0, no error and no messages.
	/// </summary>
	public sealed class StandInResponse
	{
		private static readonly StandInResultSet[] NoResultSets = new StandInResultSet[0];
		private static readonly string[] NoMessages = new string[0];

		internal StandInResponse(StandInEntry entry)
		{
			Entry = entry;
		}

		/// <summary>
		/// The entry that answered, or null when none matched.
		/// </summary>
		public StandInEntry Entry { get; }

		/// <summary>
		/// The result sets, in order; empty when there are none.
		/// </summary>
		public IList<StandInResultSet> ResultSets => Entry != null ? Entry.ResultSets : (IList<StandInResultSet>)NoResultSets;

		/// <summary>
		/// The row count: the entry's own, -1 for an entry that only returns result sets (as the
		/// server reports for a SELECT), otherwise 0.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				if (Entry == null)
				{
					return 0;
				}
				if (Entry.RowCount.HasValue)
				{
					return Entry.RowCount.Value;
				}
				return Entry.ResultSets.Count > 0 ? -1 : 0;
			}
		}

		/// <summary>
		/// The error to raise, or null.
		/// </summary>
		public StandInError Error => Entry?.Error;

		/// <summary>
		/// The info messages to send before the answer.
		/// </summary>
		public IList<string> Messages => Entry != null ? Entry.Messages : (IList<string>)NoMessages;
	}
}
