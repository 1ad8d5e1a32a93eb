// Replaces DevExpress.XtraTreeList.CreateCustomNodeEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public delegate void CreateCustomNodeEventHandler(object sender, CreateCustomNodeEventArgs e);
}
