// Replaces DevExpress.Utils.TextOptions (DevExpress, which cannot be had here): the alignment and
// trimming of a control's text; a change is reported to the appearance that owns it.
using System;

namespace DevExpress.Utils
{
	public class TextOptions
	{
		private VertAlignment vAlignment;
		private HorzAlignment hAlignment;
		private Trimming trimming;

		internal event EventHandler Changed;

		public HorzAlignment HAlignment
		{
			get { return hAlignment; }
			set
			{
				hAlignment = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public VertAlignment VAlignment
		{
			get { return vAlignment; }
			set
			{
				vAlignment = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public Trimming Trimming
		{
			get { return trimming; }
			set
			{
				trimming = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public WordWrap WordWrap { get; set; }
	}
}
