using System;
using System.IO;
using System.Web.UI;
using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Creates the page writers of the builders (one shared writer) and writes begin tags.
	/// </summary>
	internal static class HtmlElementBuilderHelper
	{
		public static HtmlTextWriter CreateWriter(TextWriter writer)
		{
			return SharedHtmlTextWriter.Create(writer);
		}

		public static void WriteBeginTag(HtmlTextWriter writer, string tag, string cssClass)
		{
			SharedHtmlTextWriter.WriteBeginTag(writer, tag, cssClass);
		}

		public static void WriteBeginTag(HtmlTextWriter writer, string tag, string id, string cssClass)
		{
			writer.WriteBeginTag(tag);
			if (!string.IsNullOrEmpty(id))
				writer.WriteAttribute("id", id);
			if (!string.IsNullOrEmpty(cssClass))
				writer.WriteAttribute("class", cssClass);
			writer.WriteLine(HtmlTextWriter.TagRightChar);
		}

		/// <summary>
		/// Writes the tag with the given attributes (name, value) in order.
		/// </summary>
		public static void WriteBeginTag(HtmlTextWriter writer, string tag, params Tuple<string, string>[] attributes)
		{
			writer.WriteBeginTag(tag);
			foreach (Tuple<string, string> attribute in attributes)
				writer.WriteAttribute(attribute.Item1, attribute.Item2);
			writer.WriteLine(HtmlTextWriter.TagRightChar);
		}
	}
}
