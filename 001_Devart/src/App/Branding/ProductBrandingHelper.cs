/*
 * Builds product artwork and picks edition colors. Each image is cached in a static field, so only
 * the first call does the work and later calls return that image whatever their arguments.
 * ComposeProductImage copies a base bitmap and paints a 64×74 XAML overlay onto it.
 * LoadProductBanner fills the product-name and color placeholders in banner XAML before loading
 * it, and gets the color from MapEditionColor.
 */
using System;
using System.Drawing;
using System.Text;
using Devart.Shell;
using Devart.Shell.Common;

namespace App.Branding
{
	internal class ProductBrandingHelper
	{
		private static Image composedImage;
		private static Image bannerImage;

		public static Image ComposeProductImage(Image baseImage, string overlayXaml)
		{
			if (composedImage != null)
			{
				return composedImage;
			}
			composedImage = new Bitmap(baseImage);
			((Bitmap)composedImage).SetResolution(96f, 96f);
			Graphics graphics = Graphics.FromImage(composedImage);
			graphics.DrawImage(XamlImage.Load(overlayXaml, 64, 74, false), 5, 24);
			graphics.Dispose();
			return composedImage;
		}

		public static Image LoadProductBanner(IProductInfo productInfo, string xaml)
		{
			if (bannerImage != null)
			{
				return bannerImage;
			}
			if (xaml.IndexOf(ResourceStrings.FvfXmImt52(1024), StringComparison.InvariantCulture) >= 0)
			{
				// Upper-casing does not affect the color lookup below, since MapEditionColor
				// compares ignoring case.
				string text = productInfo.GetString(ProductInfoString.Product).ToUpper();
				StringBuilder stringBuilder = new StringBuilder(xaml);
				stringBuilder.Replace(ResourceStrings.FvfXmImt52(1024), text);
				Color color = MapEditionColor(text);
				// The format string receives the color as four arguments in A, R, G, B order.
				stringBuilder.Replace(ResourceStrings.FvfXmImt52(1038), string.Format(ResourceStrings.FvfXmImt52(1048), color.A, color.R, color.G, color.B));
				xaml = stringBuilder.ToString();
			}
			bannerImage = XamlImage.Load(xaml, true);
			return bannerImage;
		}

		public static Color GetProductColor(IProductInfo productInfo)
		{
			return MapEditionColor(productInfo.GetString(ProductInfoString.Product));
		}

		/// <summary>
		/// Null or empty input and the edition matched by string 146 both give instance_22, and any
		/// name that matches none of the three strings gives instance_17.
		/// </summary>
		public static Color MapEditionColor(string edition)
		{
			if (string.IsNullOrEmpty(edition))
			{
				return ServiceManager.VisualStyle.GetColor(SkinColors.instance_22);
			}
			if (edition.Equals(ResourceStrings.FvfXmImt52(1102), StringComparison.InvariantCultureIgnoreCase))
			{
				return ServiceManager.VisualStyle.GetColor(SkinColors.instance_24);
			}
			if (edition.Equals(ResourceStrings.FvfXmImt52(146), StringComparison.InvariantCultureIgnoreCase))
			{
				return ServiceManager.VisualStyle.GetColor(SkinColors.instance_22);
			}
			if (edition.Equals(ResourceStrings.FvfXmImt52(1112), StringComparison.InvariantCultureIgnoreCase))
			{
				return ServiceManager.VisualStyle.GetColor(SkinColors.instance_20);
			}
			return ServiceManager.VisualStyle.GetColor(SkinColors.instance_17);
		}
	}
}
