/*
 * Paints a rounded panel with its fill from the base class, then, when an outline pen is given,
 * strokes the shape path with the optional validation pen and then the given pen, under
 * high-quality rendering settings that are restored afterwards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Devart.Diagram;

namespace qpMSS.Views.Diagram
{
	/// <summary>
	/// Rounded panel shape that can draw an additional validation outline.
	/// </summary>
	internal class CustomPanelShape : RoundRectPanelShape
	{
		#region Fields

		/// <summary>
		/// Null means no validation outline is drawn.
		/// </summary>
		private Pen validationPen;

		#endregion

		#region Constructors

		public	CustomPanelShape (ViewService viewService, Controller diagramController)
		: this (viewService, 0, diagramController)
		{
		}

		public	CustomPanelShape (ViewService viewService, Response response, Controller diagramController)
		: base (viewService, response, diagramController)
		{
		}

		#endregion

		#region Properties

		public Pen ValidationPen
		{
			get
			{
				return this.validationPen;
			}
			set
			{
				this.validationPen = value;
			}
		}

        #endregion

        #region Methods
        protected override void InternalPaint (GdiCanvas canvas, Brush brush, Pen pen)
		{
			// Passing null leaves the outline to this method.
			base.InternalPaint (canvas, brush, null);

			// With no outline pen, the validation pen is not drawn either.
			if (pen != null)
			{
				// The saved state lets the quality settings below be undone in the finally block.
				GraphicsState state = canvas.UsedGraphics.Save ();
				try
				{
					canvas.UsedGraphics.SmoothingMode = SmoothingMode.AntiAlias;
					canvas.UsedGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					canvas.UsedGraphics.CompositingQuality = CompositingQuality.HighQuality;

                    if (validationPen != null)
                    {
                        // Drawn first, so the regular border is stroked over it.
                        DrawHelper.SafeDrawPath(canvas, validationPen, this.ShapePath);
                    }
                    DrawHelper.SafeDrawPath(canvas, pen, this.ShapePath);
				}
				finally
				{
					canvas.UsedGraphics.Restore (state);
				}
			}
		}
		#endregion
	}
}
