// Replaces DevExpress.Utils.SuperToolTip (DevExpress, which cannot be had here): a tool tip made of
// items; its text is the items' texts, one a line.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Utils
{
	public class SuperToolTip
	{
		private readonly List<ToolTipTitleItem> items = new List<ToolTipTitleItem>();

		public List<ToolTipTitleItem> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Whether the items' texts are HTML (False: plain text).
		/// </summary>
		public DefaultBoolean AllowHtmlText { get; set; }

		/// <summary>
		/// The tool tip's greatest width in pixels (0: no limit).
		/// </summary>
		public int MaxWidth { get; set; }

		public override string ToString()
		{
			return string.Join("\n", items.Select(i => i.Text));
		}
	}
}
