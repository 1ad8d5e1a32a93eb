using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Devart.SytaTor.UI
{
	/// <summary>
	/// Images of the documents' headers and progress lists.
	/// </summary>
	public static class UiUtils
	{
		private static Image loadingCircle;

		/// <summary>
		/// The image of a running task: an open circle, 16 by 16.
		/// </summary>
		public static Image LoadingCircle
		{
			get
			{
				if (loadingCircle == null)
				{
					Bitmap bitmap = new Bitmap(16, 16);
					using (Graphics graphics = Graphics.FromImage(bitmap))
					using (Pen pen = new Pen(Color.SteelBlue, 2f))
					{
						graphics.SmoothingMode = SmoothingMode.AntiAlias;
						graphics.DrawArc(pen, 2, 2, 11, 11, 0, 300);
					}
					loadingCircle = bitmap;
				}
				return loadingCircle;
			}
		}

		/// <summary>
		/// The mark of a connection category: a square in the category's own colour (made from
		/// its id), 12 by 12; null for no category.
		/// </summary>
		public static Image GetCategoryImage(Guid categoryId)
		{
			if (categoryId == Guid.Empty)
			{
				return null;
			}
			byte[] bytes = categoryId.ToByteArray();
			Bitmap bitmap = new Bitmap(12, 12);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Brush brush = new SolidBrush(Color.FromArgb(bytes[0], bytes[1], bytes[2])))
			{
				graphics.FillRectangle(brush, 0, 0, 12, 12);
			}
			return bitmap;
		}
	}
}
