/*
 * Writes a list of documentation models as an HTML table. The header row comes from the first
 * model that has a visible property, and each such model then gets one data row. Build wraps the
 * caller's writer with HtmlTextWriterEx.Create and hands it to BuildTable. BuildTable brackets its
 * output with the static BeginTable and EndTable pair, which raise and lower the indent twice, so
 * they must be used together. Ordinary cells go through BuildTableValue, which picks a rendering
 * from the value's runtime type. The Description member is kept out of the normal columns and
 * written last, either as a modal dialog or as a plain cell.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web.UI;

using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;

namespace Devart.SytaTor.Documenter.Builders.Html
{
    /// <summary>
    /// Defines a HTML table builder.
    /// </summary>
    internal class TableBuilder : IElementBuilder
    {
        /// <summary>
        /// Supplies DocumentGenerator, CanShowLinks and GetContext to this class, and is handed on
        /// to each ModalBuilder and ObjectIcon it creates.
        /// </summary>
        HtmlBuilderBase owner;
        string descriptionColumnName;
        /// <summary>
        /// Header text of the trailing description column.
        /// </summary>
        string listDescriptionName;
        /// <summary>
        /// Every element is cast to IDocModel by HaveVisibleFields and BuildTable, so an element
        /// that does not implement it causes an InvalidCastException.
        /// </summary>
        IEnumerable<object> list;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableBuilder"/> class.
        /// </summary>
        /// <param name="owner">The owner builder.</param>
        public TableBuilder(HtmlBuilderBase owner)
        {
            this.owner = owner;
            // This is only a default; callers can set ListDescriptionName again after
            // construction.
            ListDescriptionName = DocumenterSR.DescriptionColumn;
        }

        public string ListDescriptionName
        {
            get { return listDescriptionName; }
            set { listDescriptionName = value; }
        }

        public string DescriptionColumnName
        {
            get { return descriptionColumnName; }
            set { descriptionColumnName = value; }
        }

        /// <summary>
        /// List of documentation object for print in table.
        /// </summary>
        public IEnumerable<object> List
        {
            get { return list; }
            set { list = value; }
        }

        /// <summary>
        /// Determines whether have visible fiels in list.
        /// </summary>
        /// <returns></returns>
        public bool HaveVisibleFields()
        {
            // Returns true at the first model with any visible property; an empty list gives
            // false. This is the same test that BuildTable uses to choose its rows.
            foreach (object obj in List)
            {
                if (((IDocModel)obj).Properties.Any(p => p.Visible))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Builds table by List.
        /// </summary>
        /// <param name="textWriter">The text writer.</param>
        public void Build(TextWriter textWriter)
        {
            // The wrapping writer is disposed when the using block ends, and BuildTable writes
            // only through it.
            using (HtmlTextWriter htmlTextWriter = HtmlTextWriterEx.Create(textWriter))
            {
                BuildTable(htmlTextWriter);
            }
        }

        /// <summary>
        /// Builds HTML td element by object.
        /// </summary>
        /// <param name="htmlTextWriter">The HTML text writer.</param>
        /// <param name="value">The value.</param>
        public void BuildTableValue(HtmlTextWriter htmlTextWriter, object value)
        {
            htmlTextWriter.WriteFullBeginTag("td");

            // A null value still produces a cell, but an empty one: <td></td>.
            if (value != null)
            {
                // The bool test runs before the generator check, so booleans always render as
                // styled True/False paragraphs. When the owner has no DocumentGenerator, the
                // DocModel and KeyModelReference branches are skipped and every other value is
                // written as encoded ToString text.
                if (value is bool)
                {
                    bool boolValue = (bool)value;
                    PrintBoolValue(htmlTextWriter, boolValue);
                }
                else if (owner.DocumentGenerator == null)
                {
                    htmlTextWriter.WriteEncodedText(value.ToString());
                }
                else if (value is DocModel)
                {
                    DocModel docModel = value as DocModel;
                    WriteLink(htmlTextWriter, docModel);
                }
                else if (value is KeyModelReference)
                {
                    KeyModelReference keyModelReference = value as KeyModelReference;
                    PrintKeys(htmlTextWriter, keyModelReference);
                }
                else
                {
                    htmlTextWriter.WriteEncodedText(value.ToString());
                }
            }

            htmlTextWriter.WriteEndTag("td");
            htmlTextWriter.WriteLine();
        }

        /// <summary>
        /// Builds table body.
        /// </summary>
        /// <param name="htmlTextWriter">The HTML text writer.</param>
        private void BuildTable(HtmlTextWriter htmlTextWriter)
        {
            // BeginTable appends these classes after "table table-hover".
            const string tableCssClass = "table-bordered table-100";
            BeginTable(htmlTextWriter,tableCssClass);

            // Only models with at least one visible property become rows. The enumerator is driven
            // by hand so the first model can supply the header and still be the first data row.
            var modelsWithVisibleProperties = List.Cast<IDocModel>().Where(m => m.Properties.Any(p => p.Visible));
            var iterator = modelsWithVisibleProperties.GetEnumerator();

            // The header row is written only when some model qualifies. Its columns come from the
            // first qualifying model alone, so the rows line up only when all models share the
            // same property order.
            if (iterator.MoveNext())
            {
                htmlTextWriter.WriteFullBeginTag("tr");
                htmlTextWriter.WriteLine();
                htmlTextWriter.Indent++;

                // Counts the data columns to size the description column. More than 2 columns
                // gives "column-description-35", otherwise "column-description-60"; for example, 3
                // visible properties give 35.
                int visiblePropertyCount = 0;

                IDocModel docModel = iterator.Current;
                foreach (IProperty model in docModel.Properties)
                {
                    if (model.Visible && model.PresentationType == PresentationType.Property && model != docModel.GetMember("Description"))
                    {
                        // The header skips non-Property presentation types and the description
                        // member just as the rows below do, so those two filters must stay in
                        // step or the columns shift.
                        PrintHeaderCell(htmlTextWriter, model.DisplayName);
                        ++visiblePropertyCount;
                    }
                }

                // The description header is added whenever the member exists, even when it is not
                // visible, because the row loop still writes a plain cell for a description that
                // is not visible.
                if (docModel.GetMember("Description") != null)
                {
                    PrintHeaderCell(htmlTextWriter, ListDescriptionName, visiblePropertyCount > 2 ? "column-description-35" : "column-description-60");
                }

                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("tr");
                htmlTextWriter.WriteLine();
            }

            // A 1-based counter handed to each ModalBuilder as IndexMember. It only grows on rows
            // with a visible description, so if rows 1 and 3 have visible descriptions they get 1
            // and 2.
            int descriptionIndex = 1;

            // The do-while starts on the element the header step already read, so that model is
            // not skipped as a data row.
            if(iterator.Current != null)
            {
                do
                {
                    htmlTextWriter.WriteFullBeginTag("tr");
                    htmlTextWriter.WriteLine();
                    htmlTextWriter.Indent++;

                    IDocModel docModel = iterator.Current;
                    IEnumerable<IProperty> properties = docModel.Properties;
                    // Looked up once per row and compared by reference, which keeps the
                    // description out of the ordinary columns so it can be written last, in the
                    // same order as the header.
                    IProperty descriptionModel = docModel.GetMember("Description");
                    foreach (IProperty model in properties)
                    {
                        if (model.Visible && model.PresentationType == PresentationType.Property && model != descriptionModel)
                        {
                            BuildTableValue(htmlTextWriter, model.Value);
                        }
                    }

                    // A visible description becomes a modal cell whose id comes from
                    // HtmlHelper.GetId. A description that is not visible falls back to a plain
                    // value cell.
                    if (descriptionModel != null)
                    {
                        if (descriptionModel.Visible)
                        {
                            ModalBuilder modalBuilder = new ModalBuilder(owner);
                            modalBuilder.Id = HtmlHelper.GetId(docModel);
                            modalBuilder.Title = descriptionModel.DisplayName;
                            modalBuilder.IndexMember = descriptionIndex++;
                            // A null Value is shown as empty text.
                            modalBuilder.Text = descriptionModel.Value != null ? descriptionModel.Value.ToString() : string.Empty;

                            PrintCell(htmlTextWriter, modalBuilder);
                        }
                        else
                        {
                            BuildTableValue(htmlTextWriter, descriptionModel.Value);
                        }
                    }

                    htmlTextWriter.Indent--;
                    htmlTextWriter.WriteEndTag("tr");
                    htmlTextWriter.WriteLine();

                } while (iterator.MoveNext());
            }

            EndTable(htmlTextWriter);
        }

        /// <summary>
        /// Writes one div per key, each holding an in-page anchor to "#" plus KeyMember, with the
        /// href attribute encoded. A single ObjectIcon is reused for every key, and its image,
        /// class and description are reset on each pass.
        /// </summary>
        private void PrintKeys(HtmlTextWriter htmlTextWriter, KeyModelReference keyModelReference)
        {
            ObjectIcon objImg = new ObjectIcon(owner);
            foreach (var key in keyModelReference.Keys)
            {
                htmlTextWriter.WriteFullBeginTag("div");
                htmlTextWriter.Indent++;

                // write link
                htmlTextWriter.WriteBeginTag("a");
                htmlTextWriter.WriteAttribute("class", "anchor-link");
                htmlTextWriter.WriteAttribute("href", "#" + key.KeyMember, true);
                htmlTextWriter.Write('>');

                // write image and key description
                objImg.ImageCssClass = key.KeyCount == 0 ? "image-small" : "image-small vertical-align-top";
                // The icon class set just above is "image-small" for a KeyCount of 0 and adds
                // "vertical-align-top" otherwise. The badge below only appears for counts above 1,
                // so a count of exactly 1 gets the top alignment but no badge.
                objImg.Image = owner.GetContext().GetImage(key.ObjectType);
                objImg.Description = key.Description;
                objImg.Print(htmlTextWriter);

                // write keys count
                if (key.KeyCount > 1)
                {
                    HtmlTextWriterEx.WriteBeginTag(htmlTextWriter, "span", "badge badge-small");
                    // Writes the count as plain integer text inside the badge.
                    htmlTextWriter.Write(key.KeyCount);
                    htmlTextWriter.WriteEndTag("span");
                }

                // close link
                htmlTextWriter.WriteEndTag("a");
                htmlTextWriter.Indent--;
                htmlTextWriter.WriteEndTag("div");
            }
        }

        /// <summary>
        /// Writes a real link when the owner allows links in general or the target model is
        /// Included. Otherwise only the encoded name appears as muted text, with no href.
        /// </summary>
        private void WriteLink(HtmlTextWriter htmlTextWriter, DocModel docModel)
        {
            if (owner.CanShowLinks() || docModel.Included)
            {
                htmlTextWriter.WriteBeginTag("a");
                // The href comes from HtmlLinkHelper using the owner's generator. BuildTableValue
                // only reaches this point when that generator is not null.
                htmlTextWriter.WriteAttribute("href", HtmlLinkHelper.GetLink(owner.DocumentGenerator, docModel));
                htmlTextWriter.WriteAttribute("data-mapping-enabled", "true");
                htmlTextWriter.Write('>');
                htmlTextWriter.WriteFullBeginTag("span");
                htmlTextWriter.WriteEncodedText(docModel.Name);
                htmlTextWriter.WriteEndTag("span");
                htmlTextWriter.WriteEndTag("a");
            }
            else
            {
                htmlTextWriter.WriteBeginTag("span");
                htmlTextWriter.WriteAttribute("class", "text-muted");
                htmlTextWriter.Write('>');
                htmlTextWriter.WriteEncodedText(docModel.Name);
                htmlTextWriter.WriteEndTag("span");
            }
        }

        /// <summary>
        /// Wraps any builder's output in a td with one extra indent level; the modal description
        /// cell is written this way.
        /// </summary>
        private static void PrintCell(HtmlTextWriter htmlTextWriter, IElementBuilder builder)
        {
            htmlTextWriter.WriteFullBeginTag("td");
            htmlTextWriter.WriteLine();
            htmlTextWriter.Indent++;
            builder.Build(htmlTextWriter);
            htmlTextWriter.WriteLine();
            htmlTextWriter.Indent--;
            htmlTextWriter.WriteEndTag("td");
            htmlTextWriter.WriteLine();
        }

        /// <summary>
        /// Produces &lt;p class="value-true"&gt;True&lt;/p&gt; or &lt;p
        /// class="value-false"&gt;False&lt;/p&gt;.
        /// </summary>
        private static void PrintBoolValue(HtmlTextWriter htmlTextWriter, bool boolValue)
        {
            htmlTextWriter.WriteBeginTag("p");
            if (boolValue)
            {
                htmlTextWriter.WriteAttribute("class", "value-true");
                htmlTextWriter.Write('>');
                htmlTextWriter.Write("True");
            }
            else
            {
                htmlTextWriter.WriteAttribute("class", "value-false");
                htmlTextWriter.Write('>');
                htmlTextWriter.Write("False");
            }
            htmlTextWriter.WriteEndTag("p");
        }

        /// <summary>
        /// The class attribute is left out when cssClass is null or empty, and the header text is
        /// HTML-encoded.
        /// </summary>
        public static void PrintHeaderCell(HtmlTextWriter htmlTextWriter, string value, string cssClass = null)
        {
            htmlTextWriter.WriteBeginTag("th");

            if (!string.IsNullOrEmpty(cssClass))
                htmlTextWriter.WriteAttribute("class", cssClass);

            htmlTextWriter.Write('>');
            htmlTextWriter.WriteEncodedText(value);
            htmlTextWriter.WriteEndTag("th");
            htmlTextWriter.WriteLine();
        }

        /// <summary>
        /// Undoes BeginTable's two indent steps in reverse order, closing tbody and then table.
        /// </summary>
        public static void EndTable(HtmlTextWriter htmlTextWriter)
        {
            htmlTextWriter.Indent--;
            htmlTextWriter.WriteEndTag("tbody");
            htmlTextWriter.WriteLine();

            htmlTextWriter.Indent--;
            htmlTextWriter.WriteEndTag("table");
        }

        /// <summary>
        /// A null or empty class gives "table table-hover" alone. Otherwise the class is appended,
        /// so BuildTable gets "table table-hover table-bordered table-100".
        /// </summary>
        public static void BeginTable(HtmlTextWriter htmlTextWriter, string tableCssClass)
        {
            if(string.IsNullOrEmpty(tableCssClass))
                HtmlTextWriterEx.WriteBeginTag(htmlTextWriter, "table", "table table-hover");
            else
                HtmlTextWriterEx.WriteBeginTag(htmlTextWriter, "table", "table table-hover " + tableCssClass);

            htmlTextWriter.Indent++;
            htmlTextWriter.WriteFullBeginTag("tbody");
            htmlTextWriter.WriteLine();
            htmlTextWriter.Indent++;
        }
    }
}
