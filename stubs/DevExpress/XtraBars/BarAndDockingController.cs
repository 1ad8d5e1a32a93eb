// Replaces DevExpress.XtraBars.BarAndDockingController (DevExpress, which cannot be had here): the
// look shared by bars and dock panels (the stand-in bars draw as plain tool strips).
using System.ComponentModel;

namespace DevExpress.XtraBars
{
	public class BarAndDockingController : Component
	{
		public BarAndDockingController()
		{
		}

		public BarAndDockingController(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}
