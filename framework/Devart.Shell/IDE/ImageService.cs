using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The images of the GUI host: the shell's image files are not part of the sources, so every
	/// image is a blank placeholder (a frame) of the asked size; ImageList holds one per image id
	/// asked for.
	/// </summary>
	internal sealed class ImageService : IImageRepository
	{
		private readonly ImageList imageList = new ImageList();
		private readonly Dictionary<string, int> indexes = new Dictionary<string, int>();

		public ImageService()
		{
			imageList.ImageSize = new Size(16, 16);
			imageList.ColorDepth = ColorDepth.Depth32Bit;
		}

		public ImageList ImageList
		{
			get { return imageList; }
		}

		public Size ImageSize
		{
			get { return imageList.ImageSize; }
		}

		public Image GetImage(int imageId)
		{
			return Placeholder(16, 16);
		}

		public Image GetImage(int imageId, SkinColors color)
		{
			return Placeholder(16, 16);
		}

		public Image GetImage(int imageId, int width, int height)
		{
			return Placeholder(width, height);
		}

		public Image GetImage(int imageId, int width, int height, SkinColors color)
		{
			return Placeholder(width, height);
		}

		public int GetImageIndex(int imageId)
		{
			return IndexOf(imageId.ToString());
		}

		public int GetImageIndex(int imageId, int overlayImageId)
		{
			return IndexOf(imageId + "+" + overlayImageId);
		}

		public int GetImageIndex(int imageId, SkinColors color)
		{
			return IndexOf(imageId + ":" + color);
		}

		/// <summary>
		/// A transparent bitmap of the size with a grey frame.
		/// </summary>
		public static Image Placeholder(int width, int height)
		{
			Bitmap bitmap = new Bitmap(System.Math.Max(1, width), System.Math.Max(1, height));
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.Transparent);
				if (width > 2 && height > 2)
				{
					graphics.DrawRectangle(Pens.Gray, 1, 1, width - 3, height - 3);
				}
			}
			return bitmap;
		}

		private int IndexOf(string key)
		{
			lock (indexes)
			{
				int index;
				if (!indexes.TryGetValue(key, out index))
				{
					imageList.Images.Add(Placeholder(imageList.ImageSize.Width, imageList.ImageSize.Height));
					index = imageList.Images.Count - 1;
					indexes.Add(key, index);
				}
				return index;
			}
		}
	}
}
