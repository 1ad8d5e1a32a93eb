/*
 * Writes treeview.html as a nested ul of links. The cover model is a single leaf, listed only when
 * included. The server list is written recursively by WriteNode. Each li holds an optional icon, a
 * link that opens in DataFrameName or plain text, and a nested ul of its children. Page names come
 * from the manager's PageNameManager.
 */
using System.Linq;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// treeview.html: the included models as a nested list of links that open in the data frame.
	/// </summary>
	internal class TreeViewPageTemplate : PageTemplateBase
	{
		private readonly HtmlFileGenerationManager manager;

		public TreeViewPageTemplate(HtmlFileGenerationManager manager)
		{
			this.manager = manager;
		}

		public GenerationModel GenerationModel { get; set; }

		public DocModelCollection Servers { get; set; }

		public string DocumentationPath { get; set; }

		public string DataFrameName { get; set; }

		public string Style { get; set; }

		public string WatermarkClass { get; set; }

		protected override void Write(HtmlTextWriter writer)
		{
			// RelativePath is cleared before any GetPageName call below, so every link is named
			// with an empty relative path.
			manager.PageNameManager.RelativePath = string.Empty;
			HtmlPageBuilderHelper.WriteHtmlHeader(writer, GenerationModel.Title, null, manager.MediaResolver,
				new[] { "main.js" }, new[] { (Style ?? "main") + ".css" }, WatermarkClass);
			HtmlElementBuilderHelper.WriteBeginTag(writer, "ul", "treeview");
			writer.Indent++;
			if (GenerationModel.Included)
				WriteNode(writer, GenerationModel, false);
			WriteNode(writer, Servers, true);
			writer.Indent--;
			writer.WriteEndTag("ul");
			writer.WriteLine();
			HtmlPageBuilderHelper.WriteHtmlFooter(writer);
		}

		private void WriteNode(HtmlTextWriter writer, DocModel model, bool withChildren)
		{
			writer.WriteFullBeginTag("li");
			string page = manager.PageNameManager.GetPageName(model);
			// The server list uses the icon key Servers; any other model uses its ObjectType.
			// Without an ImageProvider or an image no img is written, and any icon found is looked
			// up under images/.
			string image = manager.ImageProvider == null ? null : manager.ImageProvider.GetImage(model.IsServerList() ? "Servers" : model.ObjectType);
			if (!string.IsNullOrEmpty(image))
			{
				writer.WriteBeginTag("img");
				writer.WriteAttribute("class", "image-small");
				writer.WriteAttribute("src", "images/" + image);
				writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			}
			// A model without a page name is written as plain text.
			if (page != null)
			{
				writer.WriteBeginTag("a");
				writer.WriteAttribute("href", page.Replace('\\', '/'));
				writer.WriteAttribute("target", DataFrameName);
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEncodedText(model.DisplayName ?? string.Empty);
				writer.WriteEndTag("a");
			}
			else
			{
				writer.WriteEncodedText(model.DisplayName ?? string.Empty);
			}
			if (withChildren)
			{
				// Children are the included items of a collection, then member collections that
				// are included and either hold objects or have a member that is itself a
				// collection. Branches failing both tests are left out of the tree.
				var children = new System.Collections.Generic.List<DocModel>();
				var collection = model as DocModelCollection;
				if (collection != null)
					children.AddRange(collection.OfType<DocModel>().Where(m => m.Included));
				foreach (IProperty member in model.Members)
				{
					var child = member.Value as DocModelCollection;
					if (child != null && child.Included && (child.HasObjects() || child.Members.Any(m => m.Value is DocModelCollection)))
						children.Add(child);
				}
				if (children.Count > 0)
				{
					writer.WriteLine();
					writer.Indent++;
					// The nested ul stays inside the parent li, as nested HTML lists require.
					writer.WriteFullBeginTag("ul");
					writer.WriteLine();
					foreach (DocModel child in children)
						WriteNode(writer, child, true);
					writer.WriteEndTag("ul");
					writer.Indent--;
				}
			}
			writer.WriteEndTag("li");
			writer.WriteLine();
		}
	}
}
