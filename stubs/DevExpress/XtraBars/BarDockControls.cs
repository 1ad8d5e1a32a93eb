// Replaces DevExpress.XtraBars.BarDockControls (DevExpress, which cannot be had here): the dock
// controls of a bar manager, one for each side.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarDockControls
	{
		private readonly BarManager manager;
		private readonly Dictionary<BarDockStyle, BarDockControl> controls = new Dictionary<BarDockStyle, BarDockControl>();

		internal BarDockControls(BarManager manager)
		{
			this.manager = manager;
		}

		public BarDockControl this[BarDockStyle dock]
		{
			get
			{
				BarDockControl control;
				if (!controls.TryGetValue(dock, out control))
				{
					control = new BarDockControl();
					control.Manager = manager;
					switch (dock)
					{
						case BarDockStyle.Left:
							control.Dock = DockStyle.Left;
							break;
						case BarDockStyle.Right:
							control.Dock = DockStyle.Right;
							break;
						case BarDockStyle.Bottom:
							control.Dock = DockStyle.Bottom;
							break;
						default:
							control.Dock = DockStyle.Top;
							break;
					}
					controls[dock] = control;
				}
				return control;
			}
		}
	}
}
