using System.IO;
using System.Web.UI;
using Devart.SytaTor;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter {
  internal class FootLineBuilder: IElementBuilder {
    string _autor;
    string _copyright;
    string _date;

    public string Autor {
      get => _autor;
      set => _autor = value;
    }

    public string Copyright {
      get => _copyright;
      set => _copyright = value;
    }

    public string Date {
      get => _date;
      set => _date = value;
    }

    /// <summary>
    /// The labels come from DocumenterSR, and all text is HTML-encoded.
    /// </summary>
    public void Build(TextWriter writer) {
      using (HtmlTextWriter html = HtmlWriterFactory.Create(writer)) {
        HtmlWriterFactory.WriteTagWithClass(html, "div", "footer");
        html.Indent++;

        html.WriteBeginTag("div");
        html.WriteAttribute("class", "col-xs-4");
        html.Write(HtmlTextWriter.TagRightChar);
        html.WriteEncodedText(DocumenterSR.Author);
        html.Write("&nbsp;");
        html.WriteEncodedText(Autor ?? string.Empty);
        html.WriteEndTag("div");
        html.WriteLine();

        html.WriteBeginTag("div");
        html.WriteAttribute("class", "col-xs-4 align-center");
        html.Write(HtmlTextWriter.TagRightChar);
        html.WriteEncodedText(Copyright ?? string.Empty);
        html.WriteEndTag("div");
        html.WriteLine();

        html.WriteBeginTag("div");
        html.WriteAttribute("class", "col-xs-4 align-right");
        html.Write(HtmlTextWriter.TagRightChar);
        html.WriteEncodedText(DocumenterSR.Created);
        html.Write("&nbsp;");
        html.WriteEncodedText(Date ?? string.Empty);
        html.WriteEndTag("div");
        html.WriteLine();

        html.Indent--;
        html.WriteEndTag("div");
        html.WriteLine();
      }
    }

    /// <summary>
    /// The HtmlTextWriter is passed back into the one-argument Build as a plain TextWriter, and it
    /// goes between the header block and its closing. The header gets no scripts, only main.css.
    /// </summary>
    public void Build(TextWriter writer, string path, IMediaResolver resolver) {
      using (var html = HtmlWriterFactory.Create(writer)) {
        HtmlHeaderBlockBuilder.Build(html, "footer", path, resolver, new string[0], new string[] { "main.css" }, null);
        Build(html);
        HtmlHeaderBlockBuilder.BuildClosing(html);
      }
    }
  }
}
