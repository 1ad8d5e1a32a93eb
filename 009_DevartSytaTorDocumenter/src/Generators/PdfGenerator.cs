/*
 * Renders the document's model tree into a single PDF with PdfSharp, drawing every line by hand on
 * a running vertical cursor. generate must run first: it builds the fonts and the document, writes
 * the cover, and then gives each included server, and each model the recursive walk passes back, a
 * page of its own. CreateMainPage then saves that document. All drawing goes through WriteLines
 * and WriteRow. They measure text with Wrap and call NewPage when the next line or row would cross
 * the bottom margin, so graphics, page and y are shared state that only NewPage resets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// PDF: one file. generate lays out the cover fields, then for each included model its title,
	/// property table and script; CreateMainPage saves the file as Path/Output (.pdf added).
	/// </summary>
	internal class PdfGenerator : IGenerattor
	{
		/// <summary>
		/// Space in points kept clear on every side; the usable width is the page width minus twice
		/// this value.
		/// </summary>
		private const double Margin = 40;
		private const double FontSize = 9;

		private readonly IIocContainer container;
		private readonly GenerationOptions options;
		private PdfDocument document;
		/// <summary>
		/// Drawing surface of the current page only. NewPage disposes it and opens a new one. Wrap
		/// measures with it, so no text can be laid out before the first NewPage.
		/// </summary>
		private XGraphics graphics;
		private PdfPage page;
		/// <summary>
		/// Top of the next line, in points from the top of the page. It starts at Margin on each
		/// page and only grows.
		/// </summary>
		private double y;
		private XFont textFont;
		private XFont boldFont;
		private XFont titleFont;
		private XFont headingFont;
		private XFont codeFont;

		public PdfGenerator(IIocContainer container, GenerationOptions options)
		{
			this.container = container;
			this.options = options;
		}

		/// <summary>
		/// The file written by CreateMainPage.
		/// </summary>
		public string FileName { get; private set; }

		public void generate(IDocModel model, IProgress progress)
		{
			progress.StartProgress(DocumenterSR.Generating);
			try
			{
				// The resolver is registered before any XFont is built, because the fonts below
				// name its families.
				PdfFontResolver.Register();
				textFont = new XFont(PdfFontResolver.SansFamily, FontSize, XFontStyleEx.Regular);
				boldFont = new XFont(PdfFontResolver.SansFamily, FontSize, XFontStyleEx.Bold);
				titleFont = new XFont(PdfFontResolver.SansFamily, 22, XFontStyleEx.Bold);
				headingFont = new XFont(PdfFontResolver.SansFamily, 14, XFontStyleEx.Bold);
				codeFont = new XFont(PdfFontResolver.MonoFamily, 8, XFontStyleEx.Regular);

				var generationModel = model.GetPropertyValue<GenerationModel>("CoverPage");
				var servers = model.GetMemberValue<DocModelCollection>("Servers");
				document = new PdfDocument();
				document.Info.Title = generationModel.Title ?? string.Empty;
				document.Info.Author = generationModel.Author ?? string.Empty;

				Utils.Utils.DocModelRecursiveProcessing(servers.Cast<IDocModel>(), generationModel, progress);
				// The first page must exist before WriteCover, since WriteLines draws on graphics
				// and compares y with page.
				NewPage();
				WriteCover(generationModel);
				foreach (DocModel server in servers.OfType<DocModel>().Where(s => s.Included))
				{
					// Cancellation is checked once per server. An OperationCanceledException from
					// here or from the walk ends the loop and is reported through progress instead
					// of being rethrown.
					progress.CancellationToken.ThrowIfCancellationRequested();
					WriteModel(server, progress);
					// Each model the walk hands to the callback is written by WriteModel, which
					// starts it on a new page.
					Utils.Utils.DocModelRecursiveProcessing(server, generationModel, progress, (m, g, p) => WriteModel(m, p));
				}
			}
			catch (OperationCanceledException ex)
			{
				progress.SetMessage(ex);
			}
			finally
			{
				// Only the last page's graphics is disposed here; earlier ones were disposed by
				// NewPage. The document stays open for CreateMainPage.
				if (graphics != null)
				{
					graphics.Dispose();
					graphics = null;
				}
				progress.FinishProgress();
			}
		}

		public void CreateMainPage(IProgress progress)
		{
			// Precondition: generate has run, or document is null. Output is trimmed and may be
			// stamped with the invariant-culture time as _yyyy-MM-dd_HH-mm-ss. It gets .pdf unless
			// it already ends so in any letter case: "Report" becomes "Report.pdf", while
			// "Report.PDF" is kept.
			string output = options.Output.Trim();
			if (options.AppendTimestamp)
				output += DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture);
			if (!output.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
				output += ".pdf";
			// Path.Combine keeps Output alone when Output is rooted. The folder is created only
			// when the combined path has a directory part.
			FileName = Path.Combine(options.Path, output);
			string folder = Path.GetDirectoryName(FileName);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			document.Save(FileName);
			if (options.OpenAfterGeneration)
				Utils.Utils.OpenFileByApplication(FileName, progress);
		}

		private void WriteCover(GenerationModel model)
		{
			if (!string.IsNullOrEmpty(model.Header))
				WriteLines(model.Header, textFont, 0);
			// Fixed gaps of 120 points before the title and 30 before the author lines push the
			// cover text down the first page. The header prints above the gap.
			y += 120;
			WriteLines(model.Title ?? string.Empty, titleFont, 0);
			y += 10;
			if (!string.IsNullOrEmpty(model.Description))
				WriteLines(model.Description, textFont, 0);
			y += 30;
			if (!string.IsNullOrEmpty(model.Author))
				WriteLines(DocumenterSR.Author + " " + model.Author, textFont, 0);
			if (!string.IsNullOrEmpty(model.Copyright))
				WriteLines(model.Copyright, textFont, 0);
			// CreatedDateFormat goes straight to DateTime.ToString, so the local time is formatted
			// in the current culture.
			WriteLines(DocumenterSR.Created + " " + DateTime.Now.ToString(model.CreatedDateFormat), textFont, 0);
		}

		private void WriteModel(DocModel model, IProgress progress)
		{
			NewPage();
			// Each model's page is a bookmark, so a reader can jump to it.
			document.Outlines.Add(model.DisplayName ?? string.Empty, page);
			// A null DisplayName still writes one empty heading line, because Wrap returns one
			// empty string for empty text.
			WriteLines(model.DisplayName ?? string.Empty, headingFont, 0);
			y += 6;

			IProperty description = model.GetMember("Description");
			// The description is printed right under the heading. The member loop below skips the
			// same IProperty by reference, so it appears once.
			if (IsShown(description) && description.Value != null && description.Value.ToString().Length > 0)
			{
				WriteLines(description.Value.ToString(), textFont, 0);
				y += 6;
			}

			if (model.Properties.Included)
			{
				// Each visible property becomes a Name/Value row. Text shows a model value by its
				// DisplayName.
				var rows = model.Properties.Where(p => p.Visible).Select(p => new[] { p.DisplayName, Text(p.Value) }).ToList();
				if (rows.Count > 0)
				{
					WriteLines(DocumenterSR.Properties, boldFont, 0);
					WriteTable(new[] { DocumenterSR.NameColumn, DocumenterSR.ValueColumn }, rows);
				}
			}

			var collection = model as DocModelCollection;
			if (collection != null)
			{
				// For a collection, each included child model is a row of its name and its
				// Description value. The cell is empty when the child has no such member.
				var rows = collection.OfType<DocModel>().Where(m => m.Included).Select(m => new[] { m.DisplayName, Text(m.GetMember("Description") == null ? null : m.GetMember("Description").Value) }).ToList();
				if (rows.Count > 0)
					WriteTable(new[] { DocumenterSR.NameColumn, DocumenterSR.DescriptionColumn }, rows);
			}

			foreach (IProperty member in model.Members)
			{
				// Hidden, excluded and null members are skipped, and so are collection values,
				// which this method never draws.
				if (!IsShown(member) || member == description || member.Value == null || member.Value is DocModelCollection)
					continue;
				WriteMember(member);
			}
			Utils.Utils.DocModelProcessing(model, progress);
		}

		private void WriteMember(IProperty member)
		{
			// Script and Code stay in the monospace font, indented 8 points under a bold caption.
			// Tabs become four spaces in WriteLines.
			switch (member.PresentationType)
			{
				case PresentationType.Script:
				case PresentationType.Code:
					WriteLines(member.DisplayName, boldFont, 0);
					WriteLines(member.Value.ToString(), codeFont, 8);
					y += 6;
					break;
				case PresentationType.Text:
				case PresentationType.Property:
					WriteLines(member.DisplayName, boldFont, 0);
					WriteLines(Text(member.Value), textFont, 8);
					y += 6;
					break;
				case PresentationType.Table:
				{
					// Items that are not models are dropped, and includable models are dropped
					// when excluded. The columns come from the first remaining model's visible
					// properties and are looked up by name in every model, so a model lacking one
					// gets an empty cell.
					var models = ((IEnumerable<object>)member.Value).OfType<IDocModel>().Where(m => !(m is IIncludable) || ((IIncludable)m).Included).ToList();
					if (models.Count == 0)
						break;
					IProperty[] columns = models[0].Properties.Where(p => p.Visible).ToArray();
					if (columns.Length == 0)
						break;
					WriteLines(member.DisplayName, boldFont, 0);
					var rows = models.Select(m => columns.Select(c => Text(m.GetProperty(c.Name) == null ? null : m.GetProperty(c.Name).Value)).ToArray()).ToList();
					WriteTable(columns.Select(c => c.DisplayName).ToArray(), rows);
					break;
				}
				case PresentationType.PropertyTable:
				{
					// Only shown properties become rows. When none are shown, not even the caption
					// is written.
					var rows = ((IEnumerable<object>)member.Value).OfType<IProperty>().Where(IsShown).Select(p => new[] { p.DisplayName, Text(p.Value) }).ToList();
					if (rows.Count == 0)
						break;
					WriteLines(member.DisplayName, boldFont, 0);
					WriteTable(new[] { DocumenterSR.NameColumn, DocumenterSR.ValueColumn }, rows);
					break;
				}
				default:
				{
					// A string is not an IEnumerable<object>, so a string value reaching this
					// branch writes nothing. Other enumerables become bullets, with nulls and
					// excluded items left out.
					var items = (member.Value as IEnumerable<object>);
					if (items == null)
						break;
					var texts = items.Where(i => i != null && !(i is IIncludable && !((IIncludable)i).Included)).Select(Text).ToList();
					if (texts.Count == 0)
						break;
					WriteLines(member.DisplayName, boldFont, 0);
					foreach (string text in texts)
						WriteLines("• " + text, textFont, 8);
					y += 6;
					break;
				}
			}
		}

		private void WriteTable(string[] header, IList<string[]> rows)
		{
			// Columns share the width equally. On a 600-point page the 520 usable points give two
			// columns of 260, and their text wraps at 256.
			double width = page.Width.Point - 2 * Margin;
			double columnWidth = width / header.Length;
			WriteRow(header, columnWidth, boldFont);
			foreach (string[] row in rows)
				WriteRow(row, columnWidth, textFont);
			y += 6;
		}

		private void WriteRow(string[] cells, double columnWidth, XFont font)
		{
			var wrapped = cells.Select(c => Wrap(c ?? string.Empty, font, columnWidth - 4)).ToArray();
			// The row is as tall as its longest wrapped cell plus 2 points of padding above and
			// below. The page-break test covers the whole row, so the cells of one row are never
			// split across pages.
			int lines = wrapped.Max(w => w.Count);
			double height = lines * font.GetHeight() + 4;
			if (y + height > page.Height.Point - Margin)
				NewPage();
			for (int i = 0; i < wrapped.Length; i++)
			{
				double x = Margin + i * columnWidth;
				graphics.DrawRectangle(XPens.LightGray, x, y, columnWidth, height);
				for (int j = 0; j < wrapped[i].Count; j++)
					graphics.DrawString(wrapped[i][j], font, XBrushes.Black, new XPoint(x + 2, y + 2 + font.GetHeight() * (j + 1) - font.GetHeight() * 0.25));
			}
			y += height;
		}

		private void WriteLines(string text, XFont font, double indent)
		{
			double width = page.Width.Point - 2 * Margin - indent;
			// Both CRLF and LF start a new line, and each line is wrapped on its own. An empty
			// line still moves y down by one line height.
			foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
			{
				foreach (string part in Wrap(line.Replace("\t", "    "), font, width))
				{
					// The test comes before y moves, so a line that just fits above the bottom
					// margin stays on this page.
					if (y + font.GetHeight() > page.Height.Point - Margin)
						NewPage();
					y += font.GetHeight();
					graphics.DrawString(part, font, XBrushes.Black, new XPoint(Margin + indent, y - font.GetHeight() * 0.25));
				}
			}
		}

		/// <summary>
		/// Greedy word wrap on single spaces: a word joins the current line while the measured
		/// width fits. A word wider than the line is cut from the end until the prefix fits or only
		/// one character is left; that character is emitted even when too wide. Empty text returns
		/// one empty string, never an empty list.
		/// </summary>
		private List<string> Wrap(string text, XFont font, double width)
		{
			var lines = new List<string>();
			string current = string.Empty;
			foreach (string word in text.Split(' '))
			{
				string candidate = current.Length == 0 ? word : current + " " + word;
				// Because of the length test, the first word always starts a line, however wide it
				// is.
				if (current.Length > 0 && graphics.MeasureString(candidate, font).Width > width)
				{
					lines.Add(current);
					current = word;
				}
				else
				{
					current = candidate;
				}
				while (graphics.MeasureString(current, font).Width > width && current.Length > 1)
				{
					int cut = current.Length - 1;
					while (cut > 1 && graphics.MeasureString(current.Substring(0, cut), font).Width > width)
						cut--;
					lines.Add(current.Substring(0, cut));
					current = current.Substring(cut);
				}
			}
			lines.Add(current);
			return lines;
		}

		private void NewPage()
		{
			if (graphics != null)
				graphics.Dispose();
			// Each page gets a fresh graphics, and y returns to the top margin.
			page = document.AddPage();
			graphics = XGraphics.FromPdfPage(page);
			y = Margin;
		}

		/// <summary>
		/// Models are shown by DisplayName, null as empty text, and anything else by ToString.
		/// </summary>
		private static string Text(object value)
		{
			if (value == null)
				return string.Empty;
			var model = value as IDocModel;
			return model != null ? model.DisplayName : value.ToString();
		}

		/// <summary>
		/// Null and hidden properties are never shown; includable ones are shown only when
		/// Included.
		/// </summary>
		private static bool IsShown(IProperty property)
		{
			if (property == null || !property.Visible)
				return false;
			var includable = property as IIncludable;
			return includable == null || includable.Included;
		}
	}
}
