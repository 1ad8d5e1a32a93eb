// Replaces DevExpress.XtraBars.PopupMenuBase (DevExpress, which cannot be had here): the base of the
// popup menus, whose links can be given as persist info.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
	public abstract class PopupMenuBase : Component
	{
		public abstract LinksInfo LinksPersistInfo { get; }
	}
}
