/*
 * Renders a code-signature text as HTML: a "Copy" clipboard button followed by a div of colored
 * pseudo-code. Build writes the wrapper markup and calls AddCode, which parses Text with
 * CodeSignatures.FromString. If parsing succeeds, AddCode emits using lines and then each type
 * with its base list, methods and properties; if it fails, AddCode prints only the parser's
 * messages in red. AddMethod and AddProperty split each signature string and send every type name
 * through AddNamespace, which prints dotted prefixes plain and colors the last segment. Every
 * colored run is written by AddTextColored as a font tag.
 */
using System.IO;
using System.Web.UI;
using Devart.SytaTor.Documenter;
using Devart.Shell.Common;
using System.Drawing;

namespace Devart.SytaTor.Documenter
{
    internal class CodeElementBuilder: IElementBuilder {
        /// <summary>
        /// codeDelimeters splits dotted names in AddNamespace, and paramDelimeters splits parameter
        /// lists in AddMethod.
        /// </summary>
        char[] codeDelimeters = new char[] { '.' };
        char[] paramDelimeters = new char[] { ',' };
        Color ColorKeyword = Color.Blue;
        /// <summary>
        /// Fixed RGB color that AddNamespace gives to the last segment of a dotted name.
        /// </summary>
        Color ColorNamespace = Color.FromArgb(43, 145, 175);

        string _text;

        public CodeElementBuilder() {
        }

        public string Text {
            get {
                return _text;
            }
            set {
                _text = value;
            }
        }

        /// <summary>
        /// The button's data-clipboard-target selector ".codescript" refers to the class given to
        /// the code div written below, so the two must be kept in step.
        /// </summary>
        public void Build(TextWriter writer) {
            using (HtmlTextWriter html = HtmlWriterFactory.Create(writer)) {

                HtmlWriterFactory.WriteTagWithClass(html, "div", "zero-clipboard");
                html.Indent++;
                html.WriteBeginTag("span");
                html.WriteAttribute("class", "btn-clipboard btn-default panel-default");
                html.WriteAttribute("data-clipboard-action", "copy");
                html.WriteAttribute("data-clipboard-target", ".codescript");
                html.WriteAttribute("data-toggle", "tooltip");
                html.WriteAttribute("title", "Copy to clipboard");
                html.Write(HtmlTextWriter.TagRightChar);
                html.Write("Copy");
                html.WriteEndTag("span");
                html.Indent--;
                html.WriteEndTag("div");

                HtmlWriterFactory.WriteTagWithClass(html, "div", "codescript panel-default");
                html.Indent++;
                AddCode(html);
                html.Indent--;

                html.WriteEndTag("div");
            }
        }

        void AddCode(HtmlTextWriter html) {

            CodeSignatures signatures = CodeSignatures.FromString(Text);

            // Code is rendered only when the parser reported no messages, whether the list is null
            // or empty; otherwise only the messages are written.
            if (signatures.ExceptionMessages == null || signatures.ExceptionMessages.Count == 0) {
                foreach (string reference in signatures.ReferenceAssemblies) {
                    AddTextColored(html, "using ", Color.Blue);
                    AddNamespace(html, reference);
                    html.Write(";<br>");
                }

                foreach (TypeSignature typeSignature in signatures.TypeSignatureList) {
                    html.Write("<br>");
                    AddTextColored(html, typeSignature.TypeName, ColorKeyword);
                    html.Write(" ");
                    AddNamespace(html, typeSignature.Name);
                    System.Collections.Generic.List<string> inherited = new System.Collections.Generic.List<string>();
                    inherited.AddRange(typeSignature.InheritInterfaces);
                    inherited.AddRange(typeSignature.InheritObjects);
                    bool inherits = true;
                    // Interfaces come before objects. The first entry is prefixed with " : ", and
                    // each later one is indented by TypeName.Length - 2 non-breaking spaces plus
                    // "&nbsp;, "; for "class" that is 3 + 1 = 4 spaces. Each entry ends in <br>,
                    // so " {" starts a new line when the type has bases.
                    foreach (string query in inherited) {
                        if (inherits) {
                            inherits = false;
                            html.Write(" : ");
                        }
                        else {
                            for (int i = 0; i < typeSignature.TypeName.Length - 2; i++)
                                html.Write("&nbsp;");
                            html.Write("&nbsp;, ");
                        }
                        AddNamespace(html, query);
                        html.Write("<br>");
                    }
                    html.Write(" {");
                    html.Write("<br>");
                    foreach (string str in typeSignature.Methods)
                        AddMethod(html, str);
                    // A blank line separates methods from properties only when the type has both.
                    if (typeSignature.Methods.Count > 0 && typeSignature.Properties.Count > 0)
                        html.Write("<br>");
                    foreach (string str in typeSignature.Properties)
                        AddProperty(html, str);
                    html.Write("}");
                    html.Write("<br>");
                }
            }
            else {
                // The list is non-empty here because of the check above. The first message is
                // written bare and each later one is preceded by <br>, so there is no leading or
                // trailing break.
                System.Collections.Generic.List<string> errors = signatures.ExceptionMessages;
                AddTextColored(html, errors[0], Color.Red);
                for (int i = 1; i < errors.Count; i++) {
                    html.Write("<br>");
                    AddTextColored(html, errors[i], Color.Red);
                }
            }
        }

        /// <summary>
        /// Expects "ReturnType Name(params)". Text before the first space is the return type; from
        /// that space through "(" is written encoded; the text between that "(" and the last ")" is
        /// split on commas. Example: "System.Int32 Sum(System.Int32 a, System.Int32 b)" gives
        /// "System." plus a colored "Int32", then " Sum(", then each parameter. An empty "()"
        /// yields one empty item, which is skipped.
        /// </summary>
        void AddMethod(HtmlTextWriter html, string str) {
            html.Write("&nbsp;&nbsp;");
            int colonIndex = str.IndexOf(' ');
            string value = str.Substring(0, colonIndex);
            AddNamespace(html, value);
            int first = str.IndexOf('(', colonIndex);
            int last = str.LastIndexOf(')');
            html.WriteEncodedText(str.Substring(colonIndex, (first - colonIndex) + 1));
            // last - first - 1 is the length strictly between the parentheses.
            string[] methodParams = str.Substring(first + 1, last - first - 1).Split(paramDelimeters);
            bool isFirst = true;
            foreach (string param in methodParams) {
                if (!isFirst)
                    html.Write(", ");
                if (!string.IsNullOrEmpty(param))
                    AddNamespace(html, param);
                isFirst = false;
            }
            html.Write(");<br>");
        }

        /// <summary>
        /// Expects "Type Name { get; set; }". The accessor list is rebuilt only from whether "get"
        /// or "set" appears after the brace. Because queryString starts with "{", a match can never
        /// sit at index 0, so any occurrence counts. Example: "System.String Title { get; }" writes
        /// the type, " Title ", " { ", a blue " get;" and " }".
        /// </summary>
        void AddProperty(HtmlTextWriter html, string str) {
            html.Write("&nbsp;&nbsp;");
            int colonIndex = str.IndexOf(' ');
            string value = str.Substring(0, colonIndex);
            AddNamespace(html, value);
            int first = str.IndexOf('{', colonIndex);
            html.WriteEncodedText(str.Substring(colonIndex, first - colonIndex));
            html.Write(" { ");
            string queryString = str.Substring(first);
            if (queryString.IndexOf("get") > 0) {
                AddTextColored(html, " get", Color.Blue);
                html.Write(";");
            }
            if (queryString.IndexOf("set") > 0) {
                AddTextColored(html, " set", Color.Blue);
                html.Write(";");
            }
            html.Write(" }<br>");
        }

        void AddNamespace(HtmlTextWriter html, string fullnamespace) {
            // On empty input, the whole Text is logged for diagnosis. An empty string then splits
            // into one empty segment and produces an empty colored tag.
            if (string.IsNullOrEmpty(fullnamespace)) {
                Tracer.WriteInfoLine("https://tracker.example/browse/SPT-395");
                Tracer.WriteInfoLine("This is CodeTemplate.Text value");
                Tracer.WriteInfoLine(Text);
            }
            // Every segment except the last is written followed by a dot. In the last segment,
            // text up to the first space is colored as a type and the rest is blue. Example: "
            // System.Int32 b" is trimmed and gives "System.", then a colored "Int32", then a blue
            // " b".
            string[] items = fullnamespace.Trim().Split(codeDelimeters);
            int i = 0;
            while (i < items.Length - 1) {
                html.WriteEncodedText(items[i++]);
                html.Write(".");
            }
            string type = items[items.Length - 1];
            int index = type.IndexOf(' ');
            if (index < 0)
                AddTextColored(html, type, ColorNamespace);
            else {
                AddTextColored(html, type.Substring(0, index), ColorNamespace);
                AddTextColored(html, type.Substring(index), Color.Blue);
            }
        }

        /// <summary>
        /// AddAttribute must come before RenderBeginTag so that the color lands on this font tag;
        /// the text is HTML-encoded.
        /// </summary>
        void AddTextColored(HtmlTextWriter html, string text, Color color) {
            html.AddAttribute("color", System.Drawing.ColorTranslator.ToHtml(color));
            html.RenderBeginTag("font");
            html.WriteEncodedText(text);
            html.RenderEndTag();
        }
    }
}
