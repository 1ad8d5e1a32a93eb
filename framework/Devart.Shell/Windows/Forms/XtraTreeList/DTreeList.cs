using DevExpress.XtraTreeList;

namespace Devart.Windows.Forms.XtraTreeList
{
	/// <summary>
	/// The product's tree list.
	/// </summary>
	public class DTreeList : TreeList
	{
	}
}
