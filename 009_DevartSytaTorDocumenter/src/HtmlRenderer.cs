using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// What the builders of one page share: the style, the icon files and where they are seen from
	/// the page.
	/// </summary>
	internal class HtmlRenderer
	{
		public HtmlRenderer(StyleInfo style, ISvgCache cache, IImageProvider imageProvider)
		{
			Style = style ?? StyleInfo.Default;
			Cache = cache;
			ImageProvider = imageProvider;
			ImageFolder = "images";
		}

		public StyleInfo Style { get; private set; }

		public ISvgCache Cache { get; private set; }

		public IImageProvider ImageProvider { get; private set; }

		/// <summary>
		/// The icon folder as the current page sees it, e.g. "../../images".
		/// </summary>
		public string ImageFolder { get; set; }

		/// <summary>
		/// The path of the icon of an object kind as the current page sees it.
		/// </summary>
		public string GetImage(string objectType)
		{
			string image = ImageProvider == null ? null : ImageProvider.GetImage(objectType);
			return string.IsNullOrEmpty(image) ? null : ImageFolder + "/" + image;
		}
	}
}
