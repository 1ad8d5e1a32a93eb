namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
	/// <summary>
	/// Where a highlight item stands in its block.
	/// </summary>
	internal enum ItemLocation
	{
		Start,

		Middle,

		End
	}
}
