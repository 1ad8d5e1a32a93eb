// Replaces DevExpress.XtraTreeList.BeforeExpandEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
