// Replaces DevExpress.Data.Filtering.BinaryOperatorType (DevExpress, which cannot be had here).
namespace DevExpress.Data.Filtering
{
	public enum BinaryOperatorType
	{
		Equal,
		NotEqual,
		Greater,
		Less,
		LessOrEqual,
		GreaterOrEqual
	}
}
