using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// Finds the parts of the block that a token belongs to, from the items the language gives.
	/// </summary>
	internal abstract class HighlightBlocksContainer : IHighlightBlocksContainer
	{
		/// <summary>
		/// The items of the group; every item for a group id the language does not have.
		/// </summary>
		public abstract IEnumerable<HighlightItem> GetHighlightBlocks(int groupId);

		/// <summary>
		/// The indexes of the tokens that make up the block whose part stands at tokenIndex (the
		/// start, middle and end items, each with all its tokens); empty when no part stands there.
		/// Blocks nest; a block of a group that has no end item (IF) is closed by the end of the
		/// block around it.
		/// </summary>
		public IList<int> FindBlock(IList<int> tokenTypes, int tokenIndex)
		{
			List<HighlightItem> items = GetHighlightBlocks(0).ToList();
			HashSet<int> groupsWithEnd = new HashSet<int>(items.Where(i => i.Location == ItemLocation.End).Select(i => i.GroupId));
			var open = new Stack<KeyValuePair<int, List<int>>>();
			int position = 0;
			while (position < tokenTypes.Count)
			{
				int? group = open.Count > 0 ? open.Peek().Key : (int?)null;
				HighlightItem item = null;
				int length = 0;
				foreach (HighlightItem candidate in items)
				{
					int matched = candidate.Match(tokenTypes, position);
					bool fits = candidate.Location == ItemLocation.Start || group != null && FitsOpenBlock(candidate, open, groupsWithEnd);
					if (matched > 0 && fits && (matched > length || matched == length && item != null && item.GroupId != group && candidate.GroupId == group))
					{
						item = candidate;
						length = matched;
					}
				}
				if (item == null)
				{
					position++;
					continue;
				}
				List<int> parts = Enumerable.Range(position, length).ToList();
				if (item.Location == ItemLocation.Start)
				{
					open.Push(new KeyValuePair<int, List<int>>(item.GroupId, parts));
				}
				else
				{
					while (open.Peek().Key != item.GroupId)
					{
						List<int> unended = open.Pop().Value;
						if (unended.Contains(tokenIndex))
							return unended;
					}
					open.Peek().Value.AddRange(parts);
					if (item.Location == ItemLocation.End)
					{
						List<int> block = open.Pop().Value;
						if (block.Contains(tokenIndex))
							return block;
					}
				}
				position += length;
			}
			while (open.Count > 0)
			{
				List<int> block = open.Pop().Value;
				if (block.Contains(tokenIndex))
					return block;
			}
			return new List<int>();
		}

		/// <summary>
		/// A middle or end item continues the innermost open block of its group when only blocks
		/// without an end item stand above it.
		/// </summary>
		private static bool FitsOpenBlock(HighlightItem item, IEnumerable<KeyValuePair<int, List<int>>> open, HashSet<int> groupsWithEnd)
		{
			foreach (KeyValuePair<int, List<int>> block in open)
			{
				if (block.Key == item.GroupId)
					return true;
				if (groupsWithEnd.Contains(block.Key))
					return false;
			}
			return false;
		}
	}
}
