/*
 * DevExpress ToolTipController subclass that only passes its constructors through.
 */
using System.ComponentModel;
using DevExpress.Utils;

namespace Devart.Windows.Forms.Utils
{
	public class DToolTipController : ToolTipController
	{
		public DToolTipController()
		{
		}

		public DToolTipController(IContainer container)
			: base(container)
		{
		}
	}
}
