/*
 * DevExpress PopupMenu subclass that only passes its constructors through.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace Devart.Windows.Forms.XtraBars
{
	public class DPopupMenu : PopupMenu
	{
		public DPopupMenu()
		{
		}

		public DPopupMenu(IContainer container)
			: base(container)
		{
		}
	}
}
