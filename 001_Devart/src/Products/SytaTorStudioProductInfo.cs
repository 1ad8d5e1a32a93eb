/*
 * Supplies the studio product's logo, images, icon and license info on top of TrialProductInfo.
 * GetImage builds the full logo, a 48x48 splash logo and the about image itself; any other kind
 * goes to the base overload that takes no DPI scale.
 */
using Devart.SytaTor.Core;
using Devart.Shell;
using Resources;
namespace Products
{
	sealed class SytaTorStudioProductInfo : TrialProductInfo
	{
		const string ProductInformationUrl = "sytator/sql/studio";

		public override DevExpress.Utils.Svg.SvgImage GetLogo()
		{
			return ProductResources.SvgLogo;
		}

		public override System.Drawing.Image GetImage(ProductImage image, double dpiScaleX, double dpiScaleY)
		{
			if (image == ProductImage.ProductLogoFull)
				return ProductPresentation.GetLogoFull(this, ProductResources.LogoFull, dpiScaleX, dpiScaleY);

			if (image == ProductImage.SplashScreenLogo)
				return Devart.Shell.Common.XamlImage.Load(ProductResources.Logo, 48, 48, dpiScaleX, dpiScaleY);

			if (image == ProductImage.ProductLogo)
				return ProductPresentation.GetAboutImage(ProductResources.About, ProductResources.Logo);

			return base.GetImage(image);
		}

		protected override System.Drawing.Icon LoadIcon()
		{
			return ProductResources.Studio;
		}

		protected override ILicenseInfo CreateLicenseInfo()
		{
			// A new adapter wrapping this product info is created on each call.
			return new Devart.SytaTor.Trial.LicenseInfoAdapter(this);
		}
	}
}
