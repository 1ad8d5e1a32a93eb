// Replaces DevExpress.Utils.FormatType (DevExpress, which cannot be had here): the kind of values a
// FormatInfo's format string is for.
namespace DevExpress.Utils
{
	public enum FormatType
	{
		None,
		Numeric,
		DateTime,
		Custom
	}
}
