using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The operator icons of one visual style, by image index of the shell's images, made once.
	/// </summary>
	internal class PlanImageCache : IDisposable
	{
		private const int ImageSize = 32;
		private readonly Dictionary<int, Image> images = new Dictionary<int, Image>();

		/// <summary>
		/// The icon of the index, or null when the shell has no images.
		/// </summary>
		public Image GetImage(int imageIndex)
		{
			Image image;
			if (!images.TryGetValue(imageIndex, out image))
			{
				image = ServiceManager.Images == null ? null : ServiceManager.Images.GetImage(imageIndex, ImageSize, ImageSize);
				images[imageIndex] = image;
			}
			return image;
		}

		public void Dispose()
		{
			images.Clear();
		}
	}
}
