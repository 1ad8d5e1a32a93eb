using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// The surface shapes draw on, in the diagram's logical coordinates.
	/// </summary>
	public interface ICanvas
	{
		void FillRectangle(Color color, RectangleD rectangle);

		void DrawRectangle(Color color, float width, RectangleD rectangle);

		void DrawLines(Color color, float width, PointD[] points);

		void DrawText(string text, Font font, Color color, RectangleD rectangle, StringAlignment alignment);

		void DrawImage(Image image, RectangleD rectangle);

		SizeD MeasureText(string text, Font font);
	}
}
