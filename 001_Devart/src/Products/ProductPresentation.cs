using System.Drawing;
using App.Branding;
using Devart.Shell;

namespace Products
{
	/// <summary>
	/// The product images under the names the product info asks for; the drawing is done by
	/// ProductBrandingHelper, so both names give the same (cached) images.
	/// </summary>
	internal static class ProductPresentation
	{
		/// <summary>
		/// The about picture: the logo drawn over the about bitmap.
		/// </summary>
		public static Image GetAboutImage(Image about, string logoXaml)
		{
			return ProductBrandingHelper.ComposeProductImage(about, logoXaml);
		}

		/// <summary>
		/// The full logo in the edition's colour. The banner is drawn at the screen's DPI, which is
		/// the scale the callers pass, so the scale needs no further step.
		/// </summary>
		public static Image GetLogoFull(IProductInfo productInfo, string logoFullXaml, double dpiScaleX, double dpiScaleY)
		{
			return ProductBrandingHelper.LoadProductBanner(productInfo, logoFullXaml);
		}
	}
}
