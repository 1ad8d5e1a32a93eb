using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Builders.Html
{
    /// <summary>
    /// Defines a HTML panel builder.
    /// </summary>
    internal class PanelBuilder : IElementBuilder
    {
        string headerTag;
        string id;
        string cssContainer;
        string headerText;
        string footerText;
        string footerCss;
        IElementBuilder bodyBuilder;

        bool checkBoxChecked;
        string checkBoxId;
        string headerCss;
        bool isCollapsed;
        bool showIcons;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelBuilder"/> class.
        /// </summary>
        public PanelBuilder()
        {
            // Defaults: an h2 header, a check-header checkbox style and icons shown. Id, CSS and
            // the checkbox are optional.
            HeaderTag = "h2";
            HeaderCSS = "check-header";
            ShowIcons = true;
        }

        /// <summary>
        /// Gets or sets the header tag.
        /// </summary>
        /// <value>The header tag.</value>
        public string HeaderTag
        {
            get { return headerTag; }
            set { headerTag = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the container CSS.
        /// </summary>
        /// <value>The container CSS.</value>
        public string ContainerCSS
        {
            get { return cssContainer; }
            set { cssContainer = value; }
        }

        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        /// <summary>
        /// Gets or sets the footer text.
        /// </summary>
        /// <value>The footer text.</value>
        public string FooterText
        {
            get { return footerText; }
            set { footerText = value; }
        }

        /// <summary>
        /// Gets or sets the HTML written into the panel body instead of the body builder output.
        /// </summary>
        /// <value>The body HTML.</value>
        public string FooterCSS
        {
            get { return footerCss; }
            set { footerCss = value; }
        }

        /// <summary>
        /// Gets or sets the body builder that used for building body control.
        /// </summary>
        /// <value>The body builder.</value>
        public IElementBuilder BodyBuilder
        {
            get { return bodyBuilder; }
            set { bodyBuilder = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [check box checked].
        /// </summary>
        /// <value><c>true</c> if [check box checked]; otherwise, <c>false</c>.</value>
        public bool CheckBoxChecked
        {
            get { return checkBoxChecked; }
            set { checkBoxChecked = value; }
        }

        /// <summary>
        /// Gets or sets the check box id.
        /// </summary>
        /// <value>The check box id.</value>
        public string CheckBoxId
        {
            get { return checkBoxId; }
            set { checkBoxId = value; }
        }

        /// <summary>
        /// Gets or sets the header CSS.
        /// </summary>
        /// <value>The header CSS.</value>
        public string HeaderCSS
        {
            get { return headerCss; }
            set { headerCss = value; }
        }

        /// <summary>
        /// Drives three things together: which of the two arrow icons is hidden, and whether the
        /// body gets "collapse" or "collapse in".
        /// </summary>
        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set { isCollapsed = value; }
        }

        public bool ShowIcons
        {
            get { return showIcons; }
            set { showIcons = value; }
        }

        /// <summary>
        /// Builds the specified text writer.
        /// </summary>
        /// <param name="textWriter">The text writer.</param>
        public void Build(TextWriter textWriter)
        {
            // Open and close calls are paired, with indent changes undone in reverse order, so the
            // three nested divs close with the same indentation they opened with.
            using (HtmlTextWriter htmlTextWriter = HtmlTextWriterEx.Create(textWriter))
            {
                htmlTextWriter.WriteBeginTag("div");
                if (!string.IsNullOrEmpty(Id))
                {
                    htmlTextWriter.WriteAttribute("id", Id);
                }
                if (!string.IsNullOrEmpty(ContainerCSS))
                {
                    htmlTextWriter.WriteAttribute("class", "panel panel-default " + ContainerCSS);
                }
                else
                {
                    htmlTextWriter.WriteAttribute("class", "panel panel-default");
                }
                htmlTextWriter.WriteLine('>');
                htmlTextWriter.Indent++;

                // write header
                HtmlTextWriterEx.WriteBeginTag(htmlTextWriter, "div", "panel-heading");
                htmlTextWriter.Indent++;

                if (ShowIcons)
                {
                    // Both icons are always written and one is hidden with display:none, so script
                    // can switch between them without rebuilding the markup.
                    htmlTextWriter.WriteBeginTag("span");
                    htmlTextWriter.WriteAttribute("class", "icon-bottom inline-middle expanded icon-small");
                    if (IsCollapsed)
                        htmlTextWriter.WriteAttribute("style", "display:none");
                    htmlTextWriter.Write('>');
                    htmlTextWriter.WriteEndTag("span");
                    htmlTextWriter.WriteLine();

                    htmlTextWriter.WriteBeginTag("span");
                    htmlTextWriter.WriteAttribute("class", "icon-right inline-middle collapsed icon-small");
                    if (!IsCollapsed)
                        htmlTextWriter.WriteAttribute("style", "display:none");
                    htmlTextWriter.Write('>');
                    htmlTextWriter.WriteEndTag("span");
                    htmlTextWriter.WriteLine();
                }

                htmlTextWriter.WriteBeginTag(HeaderTag);
                htmlTextWriter.WriteAttribute("class", "inline-middle");
                htmlTextWriter.Write('>');
                // Header and footer text are HTML-encoded, unlike the FooterCSS body text written
                // below.
                htmlTextWriter.WriteEncodedText(HeaderText);
                htmlTextWriter.WriteEndTag(HeaderTag);
                htmlTextWriter.WriteLine();

                if (!string.IsNullOrEmpty(FooterText))
                {
                    htmlTextWriter.WriteBeginTag("span");
                    htmlTextWriter.WriteAttribute("class", "badge inline-middle");
                    htmlTextWriter.Write('>');
                    htmlTextWriter.WriteEncodedText(FooterText);
                    htmlTextWriter.WriteEndTag("span");
                    htmlTextWriter.WriteLine();
                }

                // A checkbox is added only when an id is given; HeaderCSS sets the checkbox
                // container class, not the header element.
                if (!string.IsNullOrEmpty(CheckBoxId))
                {
                    CheckBoxBuilder checkBox = new CheckBoxBuilder();
                    checkBox.ContainerCss = HeaderCSS + " inline-middle";
                    if (!string.IsNullOrEmpty(CheckBoxId))
                        checkBox.Id = CheckBoxId;
                    checkBox.Checked = CheckBoxChecked;
                    checkBox.Build(htmlTextWriter);
                    htmlTextWriter.WriteLine();
                }

                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("div");
                htmlTextWriter.WriteLine();

                // write body
                htmlTextWriter.WriteBeginTag("div");
                htmlTextWriter.WriteAttribute("class", "panel-collapse " + (IsCollapsed ? "collapse" : "collapse in"));
                htmlTextWriter.WriteLine('>');
                htmlTextWriter.Indent++;

                HtmlTextWriterEx.WriteBeginTag(htmlTextWriter, "div", "panel-body");
                htmlTextWriter.Indent++;
                // A non-empty FooterCSS replaces the body builder output completely; when both are
                // empty the body div stays empty.
                if (!string.IsNullOrEmpty(FooterCSS))
                {
                    htmlTextWriter.WriteLine(FooterCSS);
                }
                else if (BodyBuilder != null)
                {
                    BodyBuilder.Build(htmlTextWriter);
                    htmlTextWriter.WriteLine();
                }
                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("div");
                htmlTextWriter.WriteLine();

                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("div");
                htmlTextWriter.WriteLine();

                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("div");
            }
        }
    }
}
