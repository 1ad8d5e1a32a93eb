using System.IO;
using System.Reflection;
using Devart.SytaTor.Documenter.Builders.Html;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// What the templates of one HTML run share: page names, icons, style, resources.
	/// </summary>
	internal class HtmlFileGenerationManager
	{
		private PageNameManager pageNameManager;

		/// <param name="embeddedSvg">True to write icons inline (svg elements) instead of img links.</param>
		public HtmlFileGenerationManager(bool embeddedSvg)
		{
			EmbeddedSvg = embeddedSvg;
			Style = StyleInfo.Default;
			AssetPath = AssetFolder.GetPath();
		}

		public bool EmbeddedSvg { get; private set; }

		/// <summary>
		/// The folder of the page assets (styles, scripts, icons) copied into the output.
		/// </summary>
		public string AssetPath { get; private set; }

		public PageNameManager PageNameManager
		{
			get { return pageNameManager; }
			set
			{
				pageNameManager = value;
				MediaResolver = new DocumentationMediaResolver(value, AssetPath);
			}
		}

		public IImageProvider ImageProvider { get; set; }

		public StyleInfo Style { get; set; }

		public DependencyRoleManager RoleManager { get; set; }

		public IMediaResolver MediaResolver { get; private set; }

		/// <summary>
		/// A rendering context for the page being written.
		/// </summary>
		public HtmlRenderer CreateRenderer()
		{
			var renderer = new HtmlRenderer(Style, new SchemaCache(MediaResolver), ImageProvider);
			renderer.ImageFolder = MediaResolver.GetPath(ResourceType.Image, string.Empty).TrimEnd('/');
			return renderer;
		}

		/// <summary>
		/// The owner of the tables and lists of the page being written.
		/// </summary>
		public HtmlBuilderBase CreateBuilderOwner(GenerationModel model)
		{
			return new HtmlBuilderBase(model, PageNameManager, CreateRenderer());
		}
	}
}
