// Replaces DevExpress.XtraCharts.RectangularBorder (DevExpress, which cannot be had here): the border of a chart part; Visibility False hides it.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public class RectangularBorder
	{
		public RectangularBorder()
		{
			Visibility = DefaultBoolean.Default;
			Color = Color.Gray;
		}

		public DefaultBoolean Visibility { get; set; }

		public Color Color { get; set; }

		internal bool IsVisible
		{
			get { return Visibility != DefaultBoolean.False; }
		}
	}
}
