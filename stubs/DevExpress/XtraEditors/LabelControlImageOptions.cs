// Replaces DevExpress.XtraEditors.LabelControlImageOptions (DevExpress, which cannot be had here): the
// image of a label; an SVG image is kept (the label shows no SVG drawing).
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors
{
	public class LabelControlImageOptions
	{
		public SvgImage SvgImage { get; set; }
	}
}
