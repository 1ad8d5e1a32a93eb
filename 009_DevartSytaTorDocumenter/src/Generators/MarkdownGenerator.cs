/*
 * Writes the loaded model tree as Markdown files into one output folder. generate fixes the folder
 * and copies the shared images. It then walks the included servers twice: first to give every
 * model its page path in the pages map, then to write each page, so any page can link to pages not
 * yet written. CreateMainPage relies on the fields that generate sets and must be called after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Documenter.Utils;
using mK;

namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// Markdown: one .md page per included model (Utils.GetMarkdownFileName), walked as
	/// Utils.DocModelRecursiveProcessing walks, written with the mK builders; CreateMainPage
	/// writes main.md with the cover fields and the servers.
	/// </summary>
	internal class MarkdownGenerator : IGenerattor
	{
		private const string ImageFolder = "images";

		private readonly IIocContainer container;
		private readonly GenerationOptions options;
		/// <summary>
		/// Maps each model to its page path, relative to the output folder with '/' separators;
		/// every link resolver reads it, and WritePage requires an entry for the model it writes.
		/// </summary>
		private readonly Dictionary<IDocModel, string> pages = new Dictionary<IDocModel, string>();
		private string documentationPath;
		private GenerationModel generationModel;
		private DocModelCollection servers;
		private IImageProvider imageProvider;

		public MarkdownGenerator(IIocContainer container, GenerationOptions options)
		{
			this.container = container;
			this.options = options;
		}

		public void generate(IDocModel model, IProgress progress)
		{
			progress.StartProgress(DocumenterSR.Generating);
			try
			{
				// Example: Path "docs" and Output " Db " give docs joined with Db. With
				// AppendTimestamp, the folder name gains a suffix of the form _yyyy-MM-dd_HH-mm-ss
				// from the local clock. Output is trimmed, but Path is not.
				documentationPath = Path.Combine(options.Path, options.Output.Trim());
				if (options.AppendTimestamp)
					documentationPath += DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
				// CreateDirectory does nothing when the folder exists; File.CreateText then
				// overwrites same-named files one by one.
				Directory.CreateDirectory(documentationPath);
				CopyImages();

				generationModel = model.GetPropertyValue<GenerationModel>("CoverPage");
				servers = model.GetMemberValue<DocModelCollection>("Servers");
				// A missing image provider is passed to the table builders as null.
				imageProvider = container.IsRegistered<IImageProvider>() ? container.Resolve<IImageProvider>() : null;

				Utils.Utils.DocModelRecursiveProcessing(servers.Cast<IDocModel>(), generationModel, progress);
				progress.MaxValue++;

				// Page names first, so every link of every page resolves.
				pages[servers] = Utils.Utils.GetMarkdownFileName(servers);
				// Only included servers get pages, and their descendants are named by the same
				// walk that writes them below, so both passes visit the same models.
				foreach (DocModel server in servers.OfType<DocModel>().Where(s => s.Included))
				{
					pages[server] = Utils.Utils.GetMarkdownFileName(server);
					Utils.Utils.DocModelRecursiveProcessing(server, generationModel, progress, (m, g, p) => pages[m] = Utils.Utils.GetMarkdownFileName(m));
				}

				WritePage(servers, progress);
				foreach (DocModel server in servers.OfType<DocModel>().Where(s => s.Included))
				{
					// Cancellation is checked before each server, and the catch below absorbs it,
					// so cancelling ends the run without an exception reaching the caller.
					progress.CancellationToken.ThrowIfCancellationRequested();
					WritePage(server, progress);
					Utils.Utils.DocModelRecursiveProcessing(server, generationModel, progress, (m, g, p) => WritePage(m, p));
				}
			}
			catch (OperationCanceledException ex)
			{
				// Only cancellation is absorbed; any other exception reaches the caller after
				// FinishProgress has run.
				progress.SetMessage(ex);
			}
			finally
			{
				progress.FinishProgress();
			}
		}

		public void CreateMainPage(IProgress progress)
		{
			const string mainPage = "main.md";
			using (StreamWriter writer = File.CreateText(Path.Combine(documentationPath, mainPage)))
			{
				// A null title still produces a level-one heading, with empty text.
				writer.WriteLine("# " + (generationModel.Title ?? string.Empty));
				writer.WriteLine();
				// The description appears only while the cover page itself is included.
				if (generationModel.Included && !string.IsNullOrEmpty(generationModel.Description))
				{
					new MarkdownQuoteBuilder { Text = generationModel.Description }.Build(writer);
					writer.WriteLine();
				}
				// The resolver is built for main.md at the top of the folder, so server links are
				// relative to it.
				var resolver = new MarkdownLinkResolver(pages, mainPage, ImageFolder);
				foreach (DocModel server in servers.OfType<DocModel>().Where(s => s.Included))
					writer.WriteLine(string.Format("* [{0}]({1})", server.DisplayName, MarkdownLinks.GetModelLink(resolver, server)));
				writer.WriteLine();
				WriteFooter(writer);
			}
			if (options.OpenAfterGeneration)
				Utils.Utils.OpenFileByApplication(Path.Combine(documentationPath, mainPage), progress);
		}

		private void CopyImages()
		{
			// The images come from the HTML generator's asset folder and are copied into every
			// Markdown output.
			string source = Path.Combine(Html.AssetFolder.GetPath(), ImageFolder);
			Html.FileSystemUtils.DirectoryCopy(source, Path.Combine(documentationPath, ImageFolder));
		}

		private void WritePage(DocModel model, IProgress progress)
		{
			// Throws KeyNotFoundException for a model that the naming pass did not visit.
			string page = pages[model];
			// Page paths use '/', which is converted here to the platform separator; subfolders
			// are created as needed.
			string file = Path.Combine(documentationPath, page.Replace('/', Path.DirectorySeparatorChar));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			var resolver = new MarkdownLinkResolver(pages, page, ImageFolder);
			using (StreamWriter writer = File.CreateText(file))
			{
				WriteBreadcrumbs(writer, model, resolver);
				writer.WriteLine("# " + model.DisplayName);
				writer.WriteLine();

				IProperty description = model.GetMember("Description");
				// An empty or hidden description writes no quote; the member loop below skips this
				// same member by reference.
				if (IsShown(description) && description.Value != null && description.Value.ToString().Length > 0)
				{
					new MarkdownQuoteBuilder { Text = description.Value.ToString() }.Build(writer);
					writer.WriteLine();
				}

				// The properties table appears only when the property list is included and has at
				// least one visible entry.
				if (model.Properties.Included && model.Properties.Any(p => p.Visible))
				{
					var table = new MarkdownPropertyTableBuilder { List = model.Properties.Cast<object>() };
					table.SetLinkResolver(resolver);
					table.SetImageProvider(imageProvider);
					table.SetNameHeader(DocumenterSR.NameColumn);
					table.SetValueHeader(DocumenterSR.ValueColumn);
					writer.WriteLine("## " + DocumenterSR.Properties);
					writer.WriteLine();
					table.Build(writer);
				}

				var collection = model as DocModelCollection;
				if (collection != null)
					WriteList(writer, collection.DisplayName, collection.Cast<object>(), resolver);

				foreach (IProperty member in model.Members)
				{
					// Hidden, excluded or null members and the description already written produce
					// no section.
					if (!IsShown(member) || member == description || member.Value == null)
						continue;
					WriteMember(writer, member, resolver);
				}
				WriteFooter(writer);
			}
			Utils.Utils.DocModelProcessing(model, progress);
		}

		private void WriteMember(TextWriter writer, IProperty member, MarkdownLinkResolver resolver)
		{
			switch (member.PresentationType)
			{
				case PresentationType.Script:
				case PresentationType.Code:
					writer.WriteLine("## " + member.DisplayName);
					writer.WriteLine();
					new MarkdownScriptBuilder { Text = member.Value.ToString() }.Build(writer);
					writer.WriteLine();
					break;
				case PresentationType.Text:
					writer.WriteLine("## " + member.DisplayName);
					writer.WriteLine();
					new MarkdownQuoteBuilder { Text = member.Value.ToString() }.Build(writer);
					writer.WriteLine();
					break;
				case PresentationType.PropertyTable:
				{
					var items = ((IEnumerable<object>)member.Value).ToList();
					var table = new MarkdownPropertyTableBuilder { List = items };
					// A table with no visible properties writes no heading either.
					if (!table.HasVisibleProperties())
						break;
					table.SetLinkResolver(resolver);
					table.SetImageProvider(imageProvider);
					table.SetNameHeader(DocumenterSR.NameColumn);
					table.SetValueHeader(DocumenterSR.ValueColumn);
					writer.WriteLine("## " + member.DisplayName);
					writer.WriteLine();
					table.Build(writer);
					break;
				}
				case PresentationType.Table:
				{
					// Only IDocModel items are kept; a list without any, or with all columns
					// hidden, writes nothing.
					var items = ((IEnumerable<object>)member.Value).OfType<IDocModel>().Cast<object>().ToList();
					var table = new MarkdownModelTableBuilder { List = items };
					if (items.Count == 0 || !table.HasVisibleProperties())
						break;
					table.SetLinkResolver(resolver);
					table.SetImageProvider(imageProvider);
					writer.WriteLine("## " + member.DisplayName);
					writer.WriteLine();
					table.Build(writer);
					writer.WriteLine();
					break;
				}
				case PresentationType.List:
				case PresentationType.ListOfIncluded:
				case PresentationType.TableNameDescription:
				{
					var values = member.Value as IEnumerable<object>;
					// A DocModelCollection value, or a value that is not a sequence of objects,
					// writes nothing here.
					if (values == null || member.Value is DocModelCollection)
						break;
					WriteList(writer, member.DisplayName, values, resolver);
					break;
				}
				case PresentationType.Property:
					writer.WriteLine("## " + member.DisplayName);
					writer.WriteLine();
					var model = member.Value as IDocModel;
					// A model value becomes a link to its page; anything else is written as its
					// text.
					writer.WriteLine(model != null ? string.Format("[{0}]({1})", model.DisplayName, MarkdownLinks.GetModelLink(resolver, model)) : member.Value.ToString());
					writer.WriteLine();
					break;
			}
		}

		private static void WriteList(TextWriter writer, string caption, IEnumerable<object> values, MarkdownLinkResolver resolver)
		{
			// Nulls and excluded includable items are dropped first; if nothing remains, not even
			// the heading is written.
			var items = values.Where(v => v != null && !(v is IIncludable && !((IIncludable)v).Included)).ToList();
			if (items.Count == 0)
				return;
			writer.WriteLine("## " + caption);
			writer.WriteLine();
			// Example: items [model A, "x"] are mixed, so each becomes its own bullet, "*
			// [A](link)" and "* x"; a list made only of DocModel items goes to
			// MarkdownModelListBuilder instead.
			if (items.All(i => i is DocModel))
			{
				var list = new MarkdownModelListBuilder { List = items };
				list.SetLinkResolver(resolver);
				list.SetCaption(caption);
				list.Build(writer);
			}
			else
			{
				foreach (object item in items)
				{
					var model = item as IDocModel;
					writer.WriteLine(model != null ? string.Format("* [{0}]({1})", model.DisplayName, MarkdownLinks.GetModelLink(resolver, model)) : "* " + item);
				}
			}
			writer.WriteLine();
		}

		private static void WriteBreadcrumbs(TextWriter writer, DocModel model, MarkdownLinkResolver resolver)
		{
			var path = Html.FileSystemUtils.GetNavigationPath(model);
			// Fewer than two entries leaves no ancestor to link, so no breadcrumb line is written.
			if (path.Count < 2)
				return;
			var crumbs = new StringBuilder();
			// Example: for a model t1 whose path is Servers, srv1, Tables, t1, the line reads
			// "[Servers](…) > [srv1](…) > [Tables](…) > t1"; an ancestor the resolver has no page
			// for appears as plain text.
			for (int i = 0; i < path.Count - 1; i++)
			{
				string link = resolver.GetModelLink(path[i], false);
				crumbs.Append(link == null ? path[i].DisplayName : string.Format("[{0}]({1})", path[i].DisplayName, link));
				crumbs.Append(" > ");
			}
			crumbs.Append(model.DisplayName);
			writer.WriteLine(crumbs.ToString());
			writer.WriteLine();
		}

		private void WriteFooter(TextWriter writer)
		{
			var parts = new List<string>();
			if (!string.IsNullOrEmpty(generationModel.Author))
				parts.Add(DocumenterSR.Author + " " + generationModel.Author);
			if (!string.IsNullOrEmpty(generationModel.Copyright))
				parts.Add(generationModel.Copyright);
			// The created part is always present and uses the local time in CreatedDateFormat; a
			// null format falls back to the general date and time pattern.
			parts.Add(DocumenterSR.Created + " " + DateTime.Now.ToString(generationModel.CreatedDateFormat));
			writer.WriteLine("---");
			writer.WriteLine(string.Join(" | ", parts));
		}

		private static bool IsShown(IProperty property)
		{
			// Missing or hidden properties are never shown, and a visible property that is not
			// IIncludable always is.
			if (property == null || !property.Visible)
				return false;
			var includable = property as IIncludable;
			return includable == null || includable.Included;
		}
	}
}
