// Replaces DevExpress.Data.CacheRowValuesMode (DevExpress, which cannot be had here).
namespace DevExpress.Data
{
	public enum CacheRowValuesMode
	{
		CacheAll,
		Disabled
	}
}
