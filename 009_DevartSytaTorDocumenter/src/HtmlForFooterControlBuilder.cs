/*
 * Writes one button element with the configured id, class and text, and nothing else.
 */
using System.IO;
using System.Web.UI;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.Documenter
{
	internal class HtmlForFooterControlBuilder : IElementBuilder
	{
		private string m_id;
		private string m_cssClass;
		private string m_type;
		public HtmlForFooterControlBuilder()
		{
		}
		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		public string CssClass
		{
			get { return m_cssClass; }
			set { m_cssClass = value; }
		}

		/// <summary>
		/// Backed by m_type; the value is written as the button's text without HTML encoding.
		/// </summary>
		public string Value
		{
			get { return m_type; }
			set { m_type = value; }
		}

		#region Implementation of IElementBuilder
		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				writer.WriteBeginTag("button"/*NOXLATE*/);
				writer.WriteAttribute("id", Id);
				writer.WriteAttribute("type", "button");
				writer.WriteAttribute("class", CssClass);
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.Write(Value);
				writer.WriteEndTag("button"/*NOXLATE*/);
			}
		}
		#endregion
	}
}
