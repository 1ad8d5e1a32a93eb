using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// Prints the diagram, fitted to one page, under the header of the print options; the header's
	/// macros ({Name}) are resolved through PageMacroResolve.
	/// </summary>
	public class PrintService
	{
		private readonly Diagram diagram;

		public PrintService(Diagram diagram)
		{
			this.diagram = diagram;
		}

		public event EventHandler<PageMacroResolveEventArgs> PageMacroResolve;

		/// <summary>
		/// The header with its macros resolved for the page.
		/// </summary>
		public string ResolveMacros(string text, int pageNumber, int pageCount)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			return Regex.Replace(text, @"\{(\w+)\}", m =>
			{
				PageMacroResolveEventArgs e = new PageMacroResolveEventArgs(m.Groups[1].Value, pageNumber, pageCount);
				PageMacroResolve?.Invoke(this, e);
				return e.Value ?? m.Value;
			});
		}

		/// <summary>
		/// A document that prints the diagram.
		/// </summary>
		public PrintDocument CreateDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DefaultPageSettings.Landscape = diagram.Options.PageOptions.Landscape;
			document.PrintPage += (sender, e) => PrintPage(e);
			return document;
		}

		/// <summary>
		/// Asks for a printer and prints.
		/// </summary>
		public void Print()
		{
			using (PrintDocument document = CreateDocument())
			using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
			{
				if (dialog.ShowDialog() == DialogResult.OK)
					document.Print();
			}
		}

		private void PrintPage(PrintPageEventArgs e)
		{
			Rectangle margins = e.MarginBounds;
			float top = margins.Top;
			string header = ResolveMacros(diagram.Options.PrintOptions.Header, 1, 1);
			if (!string.IsNullOrEmpty(header))
			{
				e.Graphics.DrawString(header, SystemFonts.DefaultFont, Brushes.Black, margins.Left, top);
				top += SystemFonts.DefaultFont.GetHeight(e.Graphics) * 2;
			}
			RectangleD area = diagram.ControllerService.RootController.WorkArea;
			float scale = (float)Math.Min(1.0, Math.Min(margins.Width / Math.Max(1, area.Width), (margins.Bottom - top) / Math.Max(1, area.Height)));
			e.Graphics.TranslateTransform(margins.Left, top);
			diagram.Draw(new GdiCanvas(e.Graphics, new PointD(area.Left, area.Top), scale), false);
			e.HasMorePages = false;
		}
	}
}
