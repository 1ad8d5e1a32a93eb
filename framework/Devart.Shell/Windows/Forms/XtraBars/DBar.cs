/*
 * DevExpress Bar subclass that adds nothing of its own.
 */
using DevExpress.XtraBars;

namespace Devart.Windows.Forms.XtraBars
{
	public class DBar : Bar
	{
	}
}
