using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// The blocks (BEGIN ... END and the like) whose parts are highlighted together.
	/// </summary>
	internal interface IHighlightBlocksContainer
	{
		IEnumerable<HighlightItem> GetHighlightBlocks(int groupId);

		/// <summary>
		/// The indexes of the tokens that make up the block whose part stands at tokenIndex; empty
		/// when no part stands there.
		/// </summary>
		IList<int> FindBlock(IList<int> tokenTypes, int tokenIndex);
	}
}
