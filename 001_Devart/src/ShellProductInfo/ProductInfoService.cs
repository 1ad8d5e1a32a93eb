using System;
using System.Runtime.CompilerServices;
using ShellProductInfo;

namespace Devart.Shell
{
	/// <summary>
	/// The product info the GUI launcher starts the shell with and the IoC registration hands out as
	/// IProductInfo: the product library's ProductInfoProvider, which besides its own strings gives
	/// the edition's site code that the product assembly's ProductInfoAttribute names.
	/// </summary>
	internal class ProductInfoService : ProductInfoProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetString(ProductInfoString e)
		{
			if (e == ProductInfoString.ProductEditionSite)
			{
				ProductInfoAttribute productInfoAttribute = Attribute.GetCustomAttribute(typeof(ProductInfoService).Assembly, typeof(ProductInfoAttribute)) as ProductInfoAttribute;
				return productInfoAttribute.ProductEditionSite ?? string.Empty;
			}
			return base.GetString(e);
		}
	}
}
