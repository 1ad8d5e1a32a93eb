// Replaces DevExpress.Data.SelectionChangedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.Data
{
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
