using System.Drawing;
using System.Drawing.Drawing2D;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Draws the watermark image of the pages: a diagonal pattern of thin lines.
	/// </summary>
	internal static class WatermarkImageGenerator
	{
		public static Image Generate(Color color)
		{
			var image = new Bitmap(200, 200);
			using (Graphics graphics = Graphics.FromImage(image))
			using (var brush = new HatchBrush(HatchStyle.WideUpwardDiagonal, color, Color.Transparent))
			{
				graphics.Clear(Color.Transparent);
				graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
			}
			return image;
		}
	}
}
