// Replaces DevExpress.Data.SummaryItemType (DevExpress, which cannot be had here).
namespace DevExpress.Data
{
	public enum SummaryItemType
	{
		Sum,
		Min,
		Max,
		Count,
		Average,
		Custom,
		None
	}
}
