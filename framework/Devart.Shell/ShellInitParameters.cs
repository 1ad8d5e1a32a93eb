namespace Devart.Shell
{
	/// <summary>
	/// What a launcher hands to its host: the product the host runs.
	/// </summary>
	public class ShellInitParameters
	{
		public ShellInitParameters(IProductInfo productInfo)
		{
			ProductInfo = productInfo;
		}

		public IProductInfo ProductInfo { get; private set; }
	}
}
