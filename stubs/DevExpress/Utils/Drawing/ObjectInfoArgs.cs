// Replaces DevExpress.Utils.Drawing.ObjectInfoArgs (DevExpress, which cannot be had here): what a
// painter paints: the place, its bounds and appearance.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
	public class ObjectInfoArgs
	{
		public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
		}

		public GraphicsCache Cache { get; private set; }

		public Rectangle Bounds { get; private set; }

		public AppearanceObject Appearance { get; private set; }
	}
}
