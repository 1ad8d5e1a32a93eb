using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// The blocks (BEGIN ... END and the like) whose parts are highlighted together.
	/// </summary>
	internal interface IHighlightBlocksContainer
	{
		IEnumerable<HighlightItem> GetHighlightBlocks(int groupId);
	}
}
