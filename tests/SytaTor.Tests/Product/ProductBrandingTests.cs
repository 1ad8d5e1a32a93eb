using System.Drawing;
using App.Branding;
using Devart.Shell;
using Resources;
using Xunit;

namespace SytaTor.Tests.Product
{
	/// <summary>
	/// The product's images and colour by edition, the colours coming from the shell's
	/// visual style (registered in the static ServiceManager, hence the collection).
	/// </summary>
	[Collection("ServiceManager")]
	public class ProductBrandingTests
	{
		public ProductBrandingTests()
		{
			ServiceManager.RegisterService(typeof(IVisualStyleService), new TestVisualStyle());
		}

		[Fact]
		public void ProductGetsItsEditionColourAndImages()
		{
			IProductInfo productInfo = new ProductInfoService();

			// The product family of this build names none of the coloured editions.
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_17), ProductBrandingHelper.GetProductColor(productInfo));
			Image banner = ProductBrandingHelper.LoadProductBanner(productInfo, ProductResources.LogoFull);
			Assert.Equal(new Size(200, 48), banner.Size);
			Image about = ProductBrandingHelper.ComposeProductImage(ProductResources.About, ProductResources.Logo);
			Assert.Equal(ProductResources.About.Size, about.Size);
			// Both images are cached for the process.
			Assert.Same(banner, ProductBrandingHelper.LoadProductBanner(productInfo, "<Canvas Width=\"1\" Height=\"1\" />"));
		}

		[Fact]
		public void EditionNamesMapToTheirSkinColours()
		{
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_22), ProductBrandingHelper.MapEditionColor(null));
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_22), ProductBrandingHelper.MapEditionColor(string.Empty));
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_22), ProductBrandingHelper.MapEditionColor(ResourceStrings.FvfXmImt52(146)));
			// The match ignores case, as the banner passes the upper-cased name.
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_24), ProductBrandingHelper.MapEditionColor(ResourceStrings.FvfXmImt52(1102).ToUpperInvariant()));
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_20), ProductBrandingHelper.MapEditionColor(ResourceStrings.FvfXmImt52(1112)));
			Assert.Equal(TestVisualStyle.ColorOf(SkinColors.instance_17), ProductBrandingHelper.MapEditionColor("Other"));
		}

		private sealed class TestVisualStyle : IVisualStyleService
		{
			public event System.EventHandler StyleChanged;

			public static Color ColorOf(SkinColors color)
			{
				return Color.FromArgb(255, 10 * (int)color, 0, 0);
			}

			public Color GetColor(SkinColors color)
			{
				return ColorOf(color);
			}

			public bool IsDark
			{
				get { return false; }
			}
		}
	}
}
