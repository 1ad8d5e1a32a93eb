using System.IO;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The resources of written documentation: styles and scripts at the root, images and icons in
	/// "images", all seen from the current page through the page names' RelativePath; icon files
	/// are read from the asset folder beside the assembly.
	/// </summary>
	internal class DocumentationMediaResolver : IMediaResolver
	{
		private readonly PageNameManager pages;
		private readonly string assetPath;

		public DocumentationMediaResolver(PageNameManager pages, string assetPath)
		{
			this.pages = pages;
			this.assetPath = assetPath;
		}

		public string GetPath(ResourceType type, string fileName)
		{
			string folder = type == ResourceType.Image || type == ResourceType.Svg ? "images/" : string.Empty;
			string root = pages == null || string.IsNullOrEmpty(pages.RelativePath) ? string.Empty : pages.RelativePath + "/";
			return root + folder + fileName;
		}

		public string GetFullPath(ResourceType type, string fileName)
		{
			string folder = type == ResourceType.Image || type == ResourceType.Svg ? "images" : string.Empty;
			return Path.Combine(assetPath, folder, fileName);
		}
	}
}
