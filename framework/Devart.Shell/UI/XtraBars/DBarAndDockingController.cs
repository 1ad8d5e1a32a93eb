using System.ComponentModel;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
	/// <summary>
	/// The look of the product's bars and docking panels.
	/// </summary>
	public class DBarAndDockingController : BarAndDockingController
	{
		public DBarAndDockingController(IContainer container)
			: base(container)
		{
		}
	}
}
