// Replaces DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs (DevExpress, which cannot be
// had here): a part of a grid view (the footer) being painted; Handled keeps the default painting away.
using System;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowObjectCustomDrawEventArgs : EventArgs
	{
		public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
			Painter = new ObjectPainter();
			Info = new ObjectInfoArgs(cache, bounds, appearance);
		}

		public GraphicsCache Cache { get; private set; }

		public Rectangle Bounds { get; private set; }

		public AppearanceObject Appearance { get; private set; }

		public ObjectPainter Painter { get; private set; }

		public ObjectInfoArgs Info { get; private set; }

		public bool Handled { get; set; }
	}
}
