using System.Drawing;

namespace Devart.Shell.Drawing
{
	/// <summary>
	/// An image of the shell's image repository, named by its id; the image is taken when it is
	/// drawn (GetImage), so it follows the repository (null where the host has none).
	/// </summary>
	public class ImageDescriptor
	{
		public ImageDescriptor(int imageId)
		{
			ImageId = imageId;
		}

		public int ImageId { get; private set; }

		public Image GetImage()
		{
			IImageRepository images = ServiceManager.Images;
			return images != null ? images.GetImage(ImageId) : null;
		}
	}
}
