using System;
using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// The running product's identity: names, version, edition and images.
	/// </summary>
	public interface IProductInfo
	{
		BuildType BuildType { get; }

		Icon Icon { get; }

		Version Version { get; }

		/// <summary>
		/// An unknown or unset string gives an empty string.
		/// </summary>
		string GetString(ProductInfoString type);

		/// <summary>
		/// Null when the product has no such image.
		/// </summary>
		Image GetImage(ProductImage imageType);
	}
}
