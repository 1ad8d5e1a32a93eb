using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// One part of a highlighted block: the token sequence (e.g. BEGIN TRY) that starts, continues
	/// or ends the blocks of its group.
	/// </summary>
	internal class HighlightItem
	{
		public HighlightItem(int groupId, ItemLocation location, int[] tokens)
		{
			GroupId = groupId;
			Location = location;
			Tokens = tokens;
			RequiredTokensCount = tokens.Length;
		}

		public int GroupId { get; private set; }

		public ItemLocation Location { get; private set; }

		public IList<int> Tokens { get; private set; }

		/// <summary>
		/// A middle item that may stand more than once in its block.
		/// </summary>
		public bool Cascaded { get; set; }

		/// <summary>
		/// How many of the leading Tokens must be there for the item to match (ELSE of ELSE IF).
		/// </summary>
		public int RequiredTokensCount { get; set; }

		/// <summary>
		/// How many tokens from start on match the item; 0 when it does not match.
		/// </summary>
		public int Match(IList<int> tokenTypes, int start)
		{
			int count = 0;
			while (count < Tokens.Count && start + count < tokenTypes.Count && tokenTypes[start + count] == Tokens[count])
				count++;
			return count == Tokens.Count || count >= RequiredTokensCount && count > 0 ? count : 0;
		}
	}
}
