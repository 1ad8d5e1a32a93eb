/*
 * Draws a comment as its text over a rectangle filled with the comment's colour. The bounds are
 * read from the comment's location and size each time, and assigning to them is ignored.
 */
using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// A comment's text on the comment's colour.
	/// </summary>
	public class TextShape : Shape
	{
		private readonly CommentModel comment;

		public TextShape(CommentModel comment)
		{
			this.comment = comment;
		}

		public override RectangleD Bounds
		{
			get { return new RectangleD(comment.Location.XValue, comment.Location.YValue, comment.Size.WidthValue, comment.Size.HeightValue); }
			set { }
		}

		public override void Draw(ICanvas canvas)
		{
			// The fill is drawn first so the text, centred horizontally, appears on top of it.
			canvas.FillRectangle(comment.Color, Bounds);
			canvas.DrawText(comment.Text, Font, comment.ForeColor, Bounds, StringAlignment.Center);
		}
	}
}
