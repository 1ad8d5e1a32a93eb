/*
 * Writes one checkbox input marked data-toggle="toggle" with the android style, which the
 * bootstrap-toggle script turns into a switch; optional attributes are written only when set.
 */
using System;
using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter
{
	internal class ToggleButtonBuilder : IElementBuilder
	{
		private string m_cssClass;
		private string m_id;
		private bool m_mini;
		private bool m_checked;
		private string m_textOn;
		private string m_textOff;
		private int m_width;
		/// <summary>
		/// Mini defaults to true, so a new toggle gets data-size="mini" unless a caller clears it,
		/// as the page header does.
		/// </summary>
		public ToggleButtonBuilder()
		{
			Mini = true;
		}
		public string CssClass
		{
			get { return m_cssClass; }
			set { m_cssClass = value; }
		}
		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		public bool Mini
		{
			get { return m_mini; }
			set { m_mini = value; }
		}
		public bool Checked
		{
			get { return m_checked; }
			set { m_checked = value; }
		}
		public string TextOn
		{
			get { return m_textOn; }
			set { m_textOn = value; }
		}
		public string TextOff
		{
			get { return m_textOff; }
			set { m_textOff = value; }
		}
		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		#region Implementation of IElementBuilder
		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				writer.WriteBeginTag("input"/*NOXLATE*/);
				if (!String.IsNullOrEmpty(CssClass))
					writer.WriteAttribute("class", CssClass);
				if (!String.IsNullOrEmpty(Id))
					writer.WriteAttribute("id", Id);
				writer.WriteAttribute("type", "checkbox");
				writer.WriteAttribute("data-toggle", "toggle");
				writer.WriteAttribute("data-style", "android");
				// The default Width of 0 writes no data-width attribute.
				if (Width > 0)
					writer.WriteAttribute("data-width", Width.ToString());
				if (Mini)
					writer.WriteAttribute("data-size", "mini");
				if (!String.IsNullOrEmpty(TextOn))
					writer.WriteAttribute("data-on", TextOn);
				if (!String.IsNullOrEmpty(TextOff))
					writer.WriteAttribute("data-off", TextOff);
				// The value is written as checked="True"; in HTML the attribute's presence alone
				// marks the box as checked.
				if (Checked)
					writer.WriteAttribute("checked", Checked.ToString());
				// WriteBeginTag leaves the tag open, so the element is closed by writing " />"
				// directly.
				writer.Write(" />");
			}
		}
		#endregion
	}
}
