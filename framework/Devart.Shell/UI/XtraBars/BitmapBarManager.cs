using System.ComponentModel;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
	/// <summary>
	/// The bar manager of tool windows, whose items take their images from the shell's image list.
	/// </summary>
	public class BitmapBarManager : BarManager
	{
		public BitmapBarManager()
		{
		}

		public BitmapBarManager(IContainer container)
			: base(container)
		{
		}
	}
}
