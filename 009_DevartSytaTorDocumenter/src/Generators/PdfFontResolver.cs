using System;
using System.IO;
using PdfSharp.Fonts;

namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// Gives PDFsharp the DejaVu Sans and DejaVu Sans Mono faces from the system's font folders
	/// (Debian's fonts-dejavu-core, or the Windows font folder), whatever family is asked for.
	/// </summary>
	internal class PdfFontResolver : IFontResolver
	{
		public const string SansFamily = "DejaVu Sans";
		public const string MonoFamily = "DejaVu Sans Mono";

		private static readonly string[] folders =
		{
			"/usr/share/fonts/truetype/dejavu",
			Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
		};

		/// <summary>
		/// Sets this resolver for the process unless one is set already.
		/// </summary>
		public static void Register()
		{
			if (GlobalFontSettings.FontResolver == null)
				GlobalFontSettings.FontResolver = new PdfFontResolver();
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			bool mono = string.Equals(familyName, MonoFamily, StringComparison.OrdinalIgnoreCase);
			string face = mono ? "DejaVuSansMono" : "DejaVuSans";
			if (isBold)
				face += "-Bold";
			return new FontResolverInfo(face);
		}

		public byte[] GetFont(string faceName)
		{
			foreach (string folder in folders)
			{
				if (string.IsNullOrEmpty(folder))
					continue;
				string file = Path.Combine(folder, faceName + ".ttf");
				if (File.Exists(file))
					return File.ReadAllBytes(file);
			}
			throw new DocumenterException(string.Format("The font file {0}.ttf is not installed.", faceName));
		}
	}
}
