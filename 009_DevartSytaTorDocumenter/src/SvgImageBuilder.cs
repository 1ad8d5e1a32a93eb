/*
 * Writes an inline svg element whose body is SVG text fetched from the renderer's cache by Image
 * name. The class attribute is Classs followed by a "dark" or "light" theme taken from the
 * renderer's style. When Title is set, the element also gets tooltip attributes. Build wraps a
 * plain TextWriter, while BuildHtml writes to an existing HtmlTextWriter.
 */
using System.IO;
using System.Web.UI;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.Documenter {
  internal class SvgImageBuilder: IElementBuilder {
    private HtmlRenderer _renderer;
    private string _title;
    private string _classes;
    private string _image;

    public SvgImageBuilder(HtmlRenderer renderer) {
      _renderer = renderer;
    }

    public string Title {
      get => _title;
      set => _title = value;
    }

    public string Classs {
      get => _classes;
      set => _classes = value;
    }

    public string Image {
      get => _image;
      set => _image = value;
    }

    public void Build(TextWriter writer) {
      using (HtmlTextWriter html = HtmlWriterFactory.Create(writer)) {
        BuildHtml(html);
      }
    }

    public void BuildHtml(HtmlTextWriter html) {
      html.WriteBeginTag("svg");
      // With Classs null, the class is just the theme; otherwise it is, for example, "icon dark".
      string theme = _renderer.Style.IsDark ? "dark" : "light";
      if (Classs == null)
        html.WriteAttribute("class", theme);
      else
        html.WriteAttribute("class", Classs + " " + theme);
      if (Title != null) {
        html.WriteAttribute("data-toggle", "tooltip");
        html.WriteAttribute("title", Title);
        html.WriteAttribute("data-original-title", Title);
      }
      html.WriteLine(HtmlTextWriter.TagRightChar);
      // The cached SVG text is written as-is, so its markup becomes the element's content.
      html.Write(_renderer.Cache.Get(Image));
      html.WriteEndTag("svg");
    }
  }
}
