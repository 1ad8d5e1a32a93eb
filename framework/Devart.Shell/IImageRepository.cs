using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's images by image id (ServiceManager.Images).
	/// </summary>
	public interface IImageRepository
	{
		/// <summary>
		/// The images of ImageList are 16 by 16; GetImageIndex gives an image's index there.
		/// </summary>
		ImageList ImageList { get; }

		Size ImageSize { get; }

		Image GetImage(int imageId);

		Image GetImage(int imageId, SkinColors color);

		Image GetImage(int imageId, int width, int height);

		Image GetImage(int imageId, int width, int height, SkinColors color);

		int GetImageIndex(int imageId);

		/// <summary>
		/// The index of the image with another image drawn over it.
		/// </summary>
		int GetImageIndex(int imageId, int overlayImageId);

		int GetImageIndex(int imageId, SkinColors color);
	}
}
