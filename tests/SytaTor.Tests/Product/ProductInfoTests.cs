using System;
using System.Drawing;
using System.IO;
using Devart.Shell;
using Xunit;

namespace SytaTor.Tests.Product
{
	/// <summary>
	/// The product's identity as the hosts get it. The product library's ExportModule
	/// exports its IoC registration, which makes ProductInfoService the shell's IProductInfo.
	/// </summary>
	public class ProductInfoTests
	{
		[Fact]
		public void RegisteredProductInfoGivesNameVersionEditionAndSettingsFile()
		{
			IocContainer container = new IocContainer();
			foreach (Type type in new sytatorsqlcmd.ExportModule().GetExports())
			{
				if (type.IsDefined(typeof(IocRegistrationAttribute), false))
				{
					((IIocModuleRegistration)Activator.CreateInstance(type)).Register(container);
				}
			}

			IProductInfo productInfo = container.Resolve<IProductInfo>();

			Assert.IsType<ProductInfoService>(productInfo);
			Assert.Same(productInfo, container.Resolve<IProductInfo>());
			Assert.Equal("SytaTor Studio", productInfo.GetString(ProductInfoString.ProductName));
			Assert.Equal(new Version(1, 0, 0, 0), productInfo.Version);
			Assert.Equal("Ent", productInfo.GetString(ProductInfoString.ProductEditionSite));
			Assert.Equal("SytaTor Studio Enterprise", productInfo.GetString(ProductInfoString.Trademark));
			Assert.Equal("Devart SytaTor Studio", productInfo.GetString(ProductInfoString.CompanyName));
			string library = typeof(ProductInfoService).Assembly.Location;
			Assert.Equal(Path.Combine(Path.GetDirectoryName(library), "Devart.SytaTor.Studio.settings.xml"), productInfo.GetString(ProductInfoString.SettingsFileName));
		}

		[Fact]
		public void StudioProductImagesComeFromTheProductResources()
		{
			// The command-line launcher's product info: the same identity, its images from the
			// product resources (blank placeholders).
			Products.SytaTorStudioProductInfo productInfo = new Products.SytaTorStudioProductInfo();

			Assert.Equal("Ent", productInfo.GetString(ProductInfoString.ProductEditionSite));
			Assert.Equal(new Size(16, 16), productInfo.Icon.Size);
			Assert.Equal(new Size(72, 72), productInfo.GetImage(ProductImage.SplashScreenLogo, 1.5, 1.5).Size);
			Assert.NotNull(productInfo.GetLogo());
			// The splash logo's resource name is hidden text, which names no resource.
			Assert.Null(productInfo.GetImage(ProductImage.SplashLogo, 1, 1));
		}

		[Fact]
		public void KeysWithoutTextGiveEmptyStringsAndUnknownImagesNull()
		{
			ProductInfoService productInfo = new ProductInfoService();

			// No subclass sets a file extension filter; null fields come back empty.
			Assert.Equal(string.Empty, productInfo.GetString(ProductInfoString.FileExtensionFilter));
			Assert.Equal(string.Empty, productInfo.GetString(ProductInfoString.FileExtension));
			Assert.Null(productInfo.GetImage(ProductImage.LargeIcon));
		}
	}
}
