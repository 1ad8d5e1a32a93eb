using System;
using System.IO;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// The resources of the document's preview: the files of the asset folder, as file URLs (the
	/// preview page has no folder of its own).
	/// </summary>
	internal class PreviewMediaResolver : IMediaResolver
	{
		public string GetPath(ResourceType type, string fileName)
		{
			return new Uri(GetFullPath(type, fileName)).AbsoluteUri;
		}

		public string GetFullPath(ResourceType type, string fileName)
		{
			string folder = type == ResourceType.Image || type == ResourceType.Svg ? "images" : string.Empty;
			return Path.Combine(AssetFolder.GetPath(), folder, fileName);
		}
	}
}
