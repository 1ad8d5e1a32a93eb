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

		private readonly List<BarDockControl> added = new List<BarDockControl>();

		internal BarDockControls(BarManager manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// A dock control of the form (made by designer code); the bars of its side go into it.
		/// </summary>
		public void Add(BarDockControl control)
		{
			control.Manager = manager;
			added.Add(control);
		}

		/// <summary>
		/// Drops the dock controls made here when dock controls were added; true when there were.
		/// </summary>
		internal bool ForgetOwnControls()
		{
			if (added.Count == 0)
				return false;
			controls.Clear();
			return true;
		}

		private static DockStyle ToDockStyle(BarDockStyle dock)
		{
			switch (dock)
			{
				case BarDockStyle.Left:
					return DockStyle.Left;
				case BarDockStyle.Right:
					return DockStyle.Right;
				case BarDockStyle.Bottom:
					return DockStyle.Bottom;
				default:
					return DockStyle.Top;
			}
		}

		public BarDockControl this[BarDockStyle dock]
		{
			get
			{
				BarDockControl control;
				if (!controls.TryGetValue(dock, out control))
					control = added.Find(c => c.Dock == ToDockStyle(dock));
				if (control != null)
					controls[dock] = control;
				else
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
