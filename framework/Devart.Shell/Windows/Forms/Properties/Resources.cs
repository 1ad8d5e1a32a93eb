using DevExpress.Utils.Svg;

namespace Devart.Windows.Forms.Properties
{
	/// <summary>
	/// The shared windows' images.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// The maker's logo; the image is not among the sources, so there is none (null).
		/// </summary>
		public static SvgImage Devart
		{
			get { return null; }
		}
	}
}
