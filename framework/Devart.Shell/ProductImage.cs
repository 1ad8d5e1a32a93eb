/*
 * Names the product's images; the members take the values 0 to 5, in order.
 */
namespace Devart.Shell
{
	public enum ProductImage
	{
		ProductLogo,
		ProductLogoFull,
		LargeIcon,
		SplashLogo,
		SplashScreenLogo,
		GettingStartedLogo
	}
}
