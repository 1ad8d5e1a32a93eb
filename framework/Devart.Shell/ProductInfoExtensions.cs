using System;

namespace Devart.Shell
{
	public static class ProductInfoExtensions
	{
		/// <summary>
		/// Looks a product string up by the name of its ProductInfoString member, e.g.
		/// "ProductEditionSite". A name that is no member gives an empty string.
		/// </summary>
		public static string GetString(this IProductInfo productInfo, string name)
		{
			if (name == null || Array.IndexOf(Enum.GetNames(typeof(ProductInfoString)), name) < 0)
			{
				return string.Empty;
			}
			return productInfo.GetString((ProductInfoString)Enum.Parse(typeof(ProductInfoString), name));
		}
	}
}
