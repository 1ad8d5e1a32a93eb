// Replaces DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress, which cannot be had here):
// what an in-place editor draws for one cell; Tag carries the cell the grid draws.
namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseEditViewInfo
	{
		public BaseEditViewInfo(object tag)
		{
			Tag = tag;
		}

		public object Tag { get; set; }
	}
}
