/*
 * Element builders that render documentation content as Markdown text, along with an HTML script
 * builder and a holder for HTML generation settings. Each builder is configured through its
 * setters or properties and then writes itself to a TextWriter in Build.
 * MarkdownPropertyTableBuilder writes a two-column name/value table of properties.
 * MarkdownModelTableBuilder writes one row per model with one column per visible property, turning
 * nested models into links and keys into icons through the MarkdownLinkResolver;
 * MarkdownModelListBuilder wraps included models and reuses that table builder.
 * MarkdownScriptBuilder and MarkdownQuoteBuilder emit fenced SQL and quoted blocks, and
 * HtmlScriptBuilder tokenizes a script and writes each token inside a colored font tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Interfaces;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.Html;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor;

namespace mK {
	/// <summary>
	/// List must hold IProperty items, because Build casts every item to IProperty and throws
	/// InvalidCastException on anything else.
	/// </summary>
	internal class MarkdownPropertyTableBuilder : IElementBuilder {
		private MarkdownLinkResolver linkResolver;
		private IImageProvider imageProvider;
		private IEnumerable<object> items;

		public MarkdownLinkResolver GetLinkResolver() {
			return linkResolver;
		}

		public void SetLinkResolver(MarkdownLinkResolver value) {
			linkResolver = value;
		}

		public IImageProvider GetImageProvider() {
			return imageProvider;
		}

		public void SetImageProvider(IImageProvider value) {
			imageProvider = value;
		}

		public IEnumerable<object> List {
			get {
				return items;
			}
			set {
				items = value;
			}
		}

        /// <summary>
        /// A property is hidden when it is not Visible, or when it implements IIncludable and is
        /// not Included; properties without IIncludable are judged by Visible alone.
        /// </summary>
        private bool IsHidden(IProperty property)
        {
            if (!property.Visible)
                return true;

            var includable = property as IIncludable;
            if (includable != null && !includable.Included)
                return true;

            return false;
        }

        private string nameHeader;
		private string valueHeader;
		private string caption;
		public string GetNameHeader() {
			return nameHeader;
		}

		public void SetNameHeader(string value) {
			nameHeader = value;
		}

		public string GetValueHeader() {
			return valueHeader;
		}

		public void SetValueHeader(string value) {
			valueHeader = value;
		}

		public string GetCaption() {
			return caption;
		}

		public void SetCaption(string value) {
			caption = value;
		}

        /// <summary>
        /// Judges visibility by the Visible flag alone, whereas Build also skips properties that
        /// are IIncludable and not Included.
        /// </summary>
        public bool HasVisibleProperties()
        {
            return List.Cast<IProperty>().Any(p => p.Visible);
        }

        /// <summary>
        /// Writes a header row from the two header strings and a "---" separator row. It then
        /// writes one row per property that is not hidden, followed by a blank line that ends the
        /// table.
        /// </summary>
        public void Build(TextWriter b)
        {
            b.Write("|");
            b.Write(GetNameHeader());
            b.Write("|");
            b.Write(GetValueHeader());
            b.WriteLine("|");
            b.Write("|");
            b.Write("---");
            b.Write("|");
            b.Write("---");
            b.WriteLine("|");
            foreach (IProperty property in List)
            {
                if (IsHidden(property))
                    continue;

                b.Write("|");
                b.Write(property.DisplayName);
				b.Write("|");
				// The cell is empty for a null value. An IDocModel value gives a Markdown link
				// when it is included and its plain display name when it is not; any other value
				// is written through ToString().
				string s = string.Empty;
				if (property.Value != null) {
					IDocModel model = property.Value as IDocModel;
					if (model != null) {
						// The cast assumes every IDocModel value also implements IIncludable, and
						// throws if one does not.
						if (((IIncludable)model).Included) {
							s = string.Format("[{0}]({1})", model.DisplayName, MarkdownLinks.GetModelLink(GetLinkResolver(), model));
						}
						else {
							s = model.DisplayName;
						}
					}
					else {
						s = property.Value.ToString();
					}
				}
				b.Write(s);
				// A trailing backslash would escape the closing pipe, so a second backslash is
				// added; for example, the value C:\ is written as C:\\|.
				if (s.EndsWith("\\"))
					b.Write("\\");
				b.WriteLine("|");
            }
            b.WriteLine();
        }
    }

    internal class MarkdownScriptBuilder : IElementBuilder
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Emits a fenced code block tagged SQL, with Text written verbatim between the fences.
        /// </summary>
        public void Build(TextWriter writer)
        {
            writer.Write("```");
            writer.WriteLine("SQL");
            writer.WriteLine(Text);
            writer.WriteLine("```");
        }
    }

    /// <summary>
    /// Settings shared while building HTML. The style, document builder, image provider and SVG
    /// cache can be set at any time, while the embedded-SVG flag is fixed at construction because
    /// its setter is private.
    /// </summary>
    internal class HtmlBuildContext
    {
        private Devart.SytaTor.Documenter.StyleInfo style;
        public HtmlBuildContext(bool isEmbeddedSvg)
        {
            SetEmbeddedSvg(isEmbeddedSvg);
        }

        public Devart.SytaTor.Documenter.StyleInfo Style
        {
            get { return style; }
            set { style = value; }
        }

        private Devart.SytaTor.Documenter.Html.HtmlFileGenerationManager documentBuilder;
        private IImageProvider imageProvider;
        private ISvgCache svgCache;

        public Devart.SytaTor.Documenter.Html.HtmlFileGenerationManager GetDocumentBuilder()
        {
            return documentBuilder;
        }

        public void SetDocumentBuilder(Devart.SytaTor.Documenter.Html.HtmlFileGenerationManager value)
        {
            documentBuilder = value;
        }

        public IImageProvider GetImageProvider()
        {
            return imageProvider;
        }

        public void SetImageProvider(IImageProvider value)
        {
            imageProvider = value;
        }

        public ISvgCache GetSvgCache()
        {
            return svgCache;
        }

        public void SetSvgCache(ISvgCache value)
        {
            svgCache = value;
        }

        private bool embeddedSvg;

        public bool IsEmbeddedSvg()
        {
            return embeddedSvg;
        }

        private void SetEmbeddedSvg(bool isEmbeddedSvg)
        {
            embeddedSvg = isEmbeddedSvg;
        }
    }

    /// <summary>
    /// List must hold IDocModel items. The columns come from the first item only, so every model is
    /// expected to expose the same visible properties in the same order.
    /// </summary>
    internal class MarkdownModelTableBuilder : IElementBuilder
    {
        public MarkdownModelTableBuilder()
        {
            SetDescriptionHeader(DocumenterSR.DescriptionColumn);
        }

        private MarkdownLinkResolver linkResolver;

        public MarkdownLinkResolver GetLinkResolver()
        {
            return linkResolver;
        }

        public void SetLinkResolver(MarkdownLinkResolver value)
        {
            linkResolver = value;
        }

        private IImageProvider imageProvider;

        public IImageProvider GetImageProvider()
        {
            return imageProvider;
        }

        public void SetImageProvider(IImageProvider value)
        {
            imageProvider = value;
        }

        private string descriptionHeader;

        public string GetDescriptionHeader()
        {
            return descriptionHeader;
        }

        public void SetDescriptionHeader(string s)
        {
            descriptionHeader = s;
        }

        private IEnumerable<object> items;

        public IEnumerable<object> List
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Returns true as soon as any model has a Visible property; an empty list gives false.
        /// </summary>
        public bool HasVisibleProperties()
        {
            foreach (IDocModel item in List)
            {
                if (item.Properties.Any(p => p.Visible))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Writes nothing for an empty list. Otherwise the header uses the first model's visible
        /// Property-type members, with its Description member moved to the last column; i counts
        /// the columns.
        /// </summary>
        public void Build(TextWriter b)
        {
            if (!List.Any())
                return;

			var first = (IDocModel)List.First();

            var descriptionProperty = first.GetMember("Description");
            int i = 0;
            foreach (IProperty property in first.Properties)
            {
                // Hidden members, other presentation types and the Description member are left out
                // here; Description gets its own last column below.
                if (!property.Visible || property.PresentationType != PresentationType.Property || property == descriptionProperty)
                    continue;

                WriteCell(b, property.DisplayName);
                ++i;
            }

            if (descriptionProperty != null)
            {
                WriteCell(b, GetDescriptionHeader());
                ++i;
            }

            // With zero columns nothing at all is written, not even a line break.
            if (i > 0)
            {
                b.WriteLine("|");
                // When the first model has a KeyModelReference value, the first column is centered
                // with ":---:". With three columns, for example, the separator is |:---:|---|---|,
                // compared with |---|---|---| without a key column.
                var keyModelProperty = first.Properties.FirstOrDefault(p => p.Value is KeyModelReference);
                if (keyModelProperty != null)
                {
                    WriteCell(b, ":---:");
                    for (int j = 1; j < i; ++j)
                    {
                        WriteCell(b, "---");
                    }
                }
                else
                {
                    for (int j = 0; j < i; ++j)
                    {
                        WriteCell(b, "---");
                    }
                }
                // Closes the separator row. Each data row begins with WriteLine, so the table has
                // no blank lines between its rows.
                b.Write("|");

                foreach (IDocModel m in List)
                {
                    b.WriteLine();
                    // Description is looked up for each model, so every row's last cell comes from
                    // its own model.
                    descriptionProperty = m.GetMember("Description");
                    foreach (IProperty property in m.Properties)
                    {
                        if (!property.Visible || property.PresentationType != PresentationType.Property || property == descriptionProperty)
                            continue;

                        // A null value still writes a pipe, leaving an empty cell so the columns
                        // stay aligned.
                        if (property.Value == null)
                        {
                            b.Write("|");
                            continue;
                        }

                        // DocModel values become links and KeyModelReference values become key
                        // icons; any other value is written through ToString().
                        var docModel = property.Value as DocModel;
                        if (docModel != null)
                        {
                            WriteModelLink(b, docModel);
                            continue;
                        }

                        var keyModelReference = property.Value as KeyModelReference;
                        if (keyModelReference != null)
                        {
                            WriteKeys(b, keyModelReference);
                            continue;
                        }

                        WriteCell(b, property.Value.ToString());
                    }

                    if (descriptionProperty != null)
                    {
						// Convert.ToString turns a null value into an empty string, which keeps
						// WriteCell from calling EndsWith on null.
						WriteCell(b, Convert.ToString(descriptionProperty.Value));
                    }
                    b.Write("|");
                }
                b.WriteLine();
            }
        }

        /// <summary>
        /// Writes a leading pipe and the text, doubling a trailing backslash so that it does not
        /// escape the next pipe. text must not be null, because EndsWith is called on it.
        /// </summary>
        private void WriteCell(TextWriter writer, string text)
        {
            writer.Write("|");
            writer.Write(text);
            if (text.EndsWith("\\"))
                writer.Write("\\");
        }

        /// <summary>
        /// Falls back to the plain display name when the resolver returns no link for the model.
        /// </summary>
        private void WriteModelLink(TextWriter writer, DocModel v)
        {
            var link = GetLinkResolver().GetModelLink(v, true);
            if(link == null)
            {
                WriteCell(writer, v.DisplayName);
                return;
            }

            WriteCell(writer, string.Format("[{0}]({1})", v.DisplayName, link));
        }

        /// <summary>
        /// Writes all keys into one cell. Each key becomes an image from the image provider, chosen
        /// by its object type and linked to "#" plus its key member; newlines are removed from the
        /// description so the alt text stays on the table line.
        /// </summary>
        private void WriteKeys(TextWriter writer, KeyModelReference v)
        {
            writer.Write("|");
            foreach (KeyModelInfo i in v.Keys)
            {
                writer.Write(string.Format("[![{0}]({1})]({2})",
                    i.Description.Replace(Environment.NewLine, System.String.Empty),
                    GetLinkResolver().GetImageLink(GetImageProvider().GetImage(i.ObjectType)),
                    "#" + i.KeyMember));
            }
        }
    }

    /// <summary>
    /// Prefixes each line of Text with "&gt; " and ends it with a line break; a '\r' before
    /// each '\n' is trimmed.
    /// </summary>
    internal class MarkdownQuoteBuilder : IElementBuilder
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Splitting on '\n' yields an empty last piece when Text ends with a newline, and that
        /// piece is written as a bare "&gt; " line.
        /// </summary>
        public void Build(TextWriter writer)
        {
            foreach (var line in Text.Split('\n'))
            {
                writer.Write("> ");
                writer.WriteLine(line.TrimEnd('\r'));
            }
        }
    }

    /// <summary>
    /// Renders the included models of List as a table with a linked name column and an optional
    /// description column, passing the actual writing to MarkdownModelTableBuilder.
    /// </summary>
    internal class MarkdownModelListBuilder : IElementBuilder
    {
        public MarkdownModelListBuilder()
        {
            SetDescriptionHeader(DocumenterSR.DescriptionColumn);
        }

        private MarkdownLinkResolver linkResolver;
        public MarkdownLinkResolver GetLinkResolver()
        {
            return linkResolver;
        }

        public void SetLinkResolver(MarkdownLinkResolver value)
        {
            linkResolver = value;
        }

        private string caption;
        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string value)
        {
            caption = value;
        }

        private string descriptionHeader;

        public string GetDescriptionHeader()
        {
            return descriptionHeader;
        }

        public void SetDescriptionHeader(string value)
        {
            descriptionHeader = value;
        }

        private IEnumerable<object> items;
        public IEnumerable<object> List
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Checks only whether the first item is non-null; an empty list gives false.
        /// </summary>
        public bool HasItems()
        {
            return List.FirstOrDefault() != null;
        }

        /// <summary>
        /// Models that are not included are dropped. Each included model is wrapped in a
        /// ReferenceModel whose only property, "Model", holds the original so the table builder
        /// writes it as a link; the original's Description member is added as a member when
        /// present.
        /// </summary>
        public void Build(TextWriter writer)
        {
            List<DocModel> models = new List<DocModel>(5);
            foreach (DocModel item in List)
            {
                if (item.Included)
                {
                    var docModel = new ReferenceModel(item.ObjectType);
                    // Gives the wrapper the same GetHashCode result as the wrapped model; only
                    // GetHashCode is overridden, not Equals.
                    docModel.SetHashValue(item.GetHashCode());
                    docModel.Name = item.Name;
                    docModel.AddProperty(new Property("Model", item, PresentationType.Property, true, DocumenterSR.NameProperty));

                    var d = item.GetMember("Description");
                    if (d != null)
                    {
                        docModel.AddMember(d);
                    }

                    models.Add(docModel);
                }
            }

            var builder = new MarkdownModelTableBuilder();
            builder.List = models;
            builder.SetLinkResolver(GetLinkResolver());
            builder.SetDescriptionHeader(GetDescriptionHeader());
            builder.Build(writer);
        }

        /// <summary>
        /// DocModel subclass whose GetHashCode returns a stored value instead of the base
        /// computation.
        /// </summary>
        private class ReferenceModel : DocModel
        {
            public ReferenceModel(string objectType)
                : base(objectType)
            {
            }

            private int hashValue;
            public int GetHashValue()
            {
                return hashValue;
            }

            public void SetHashValue(int value)
            {
                hashValue = value;
            }

            public override int GetHashCode()
            {
                return GetHashValue();
            }
        }
    }

    /// <summary>
    /// Colors SQL using the container's lexer colorer and syntax schema together with the "Text"
    /// editor style option group; qualified is passed through to the colorer.
    /// </summary>
    internal class HtmlScriptBuilder : IScriptElementBuilder
    {
        private readonly DocElementSqlColorer colorer;
        readonly IDocModel model;

        public HtmlScriptBuilder(IIocContainer container, IDocModel v, bool qualified)
        {
            this.container = container;
            model = v;
            var coloring = container.Resolve<ISqlLexerStyleColorer>();
            var schema = container.Resolve<ISyntaxSchema>();
            var options = (Devart.Shell.IEditorStylesOptionGroup)Devart.SytaTor.Documenter.Integration.Options.GetOptionGroup("Text");
            colorer = new DocElementSqlColorer(options, coloring, schema, qualified);
        }

        private IIocContainer container;

        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public void Build(TextWriter writer)
        {
            // Build requires the writer to be an HtmlTextWriter; any other TextWriter throws
            // InvalidCastException.
            var htmlWriter = (System.Web.UI.HtmlTextWriter)writer;
            var tokenReader = new ScriptTokenProvider(container, model, Text);
            while (tokenReader.NextToken())
            {
                // A line-break token writes <br> and then continues through the checks below, so
                // unless it is also a tab token its value is written inside a font tag as well.
                if (tokenReader.IsBreakLine)
                    htmlWriter.WriteBreak();

                // Whitespace tokens become one &nbsp; per character, so spacing is not collapsed
                // by the browser.
                if (tokenReader.IsTab)
                {
                    for (int i = 0; i < tokenReader.Value.Length; ++i)
                    {
                        htmlWriter.Write("&nbsp;");
                    }
                    continue;
                }

                // Every token that is not whitespace is wrapped in a font element colored by its
                // token type.
                htmlWriter.AddAttribute("color", colorer.GetColor(tokenReader.TokenType));
                htmlWriter.RenderBeginTag("font");

                // Schema tokens are written raw inside <xmp>, which browsers display literally.
                // Other colored tokens are HTML-encoded and wrapped with the token's Spaces as the
                // indent and no length limit (int.MaxValue). Uncolored tokens are written without
                // encoding.
                if (tokenReader.IsColoredToken)
                {
                    if (tokenReader.IsSchema)
                    {
                        htmlWriter.Write("<xmp>");
                        htmlWriter.Write(tokenReader.Value);
                        htmlWriter.Write("</xmp>");
                    }
                    else
                    {
                        HtmlTextFormatter.WriteWrapped(HtmlUtility.EncodeString(tokenReader.Value), htmlWriter, tokenReader.Spaces, 0, int.MaxValue);
                    }
                }
                else
                {
                    htmlWriter.Write(tokenReader.Value);
                }
                htmlWriter.RenderEndTag();
            }
        }
    }
}
