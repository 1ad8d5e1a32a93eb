using DevExpress.XtraBars;

namespace Devart.Windows.Forms.XtraBars
{
	/// <summary>
	/// The product's push button bar item.
	/// </summary>
	public class DBarButtonItem : BarButtonItem
	{
	}
}
