// Replaces DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress, which cannot be had here).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = string.Empty;
		private bool autoWidth;
		private bool allowGrayed;
		private CheckStyles checkStyle;
		private int radioGroupIndex = -1;

		/// <summary>
		/// Raised by an editor of this item (a check editor, a grid cell) whose value the user
		/// changed; the sender is the check editor.
		/// </summary>
		public event EventHandler EditValueChanged;

		/// <summary>
		/// Raised with EditValueChanged when the check state changed.
		/// </summary>
		public event EventHandler CheckedChanged;

		public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;

		public event QueryValueByCheckStateEventHandler QueryValueByCheckState;

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; OnChanged(); }
		}

		public bool AutoWidth
		{
			get { return autoWidth; }
			set { autoWidth = value; OnChanged(); }
		}

		public bool AutoHeight { get; set; } = true;

		public bool AllowGrayed
		{
			get { return allowGrayed; }
			set { allowGrayed = value; OnChanged(); }
		}

		public CheckStyles CheckStyle
		{
			get { return checkStyle; }
			set { checkStyle = value; OnChanged(); }
		}

		/// <summary>
		/// Check editors of one parent with the same index (not -1) act as radio buttons of one group.
		/// </summary>
		public int RadioGroupIndex
		{
			get { return radioGroupIndex; }
			set { radioGroupIndex = value; OnChanged(); }
		}

		/// <summary>
		/// The check state the value stands for: the QueryCheckStateByValue handler's answer, else
		/// a bool (true Checked) or a CheckState, else Unchecked (Indeterminate for null when
		/// AllowGrayed).
		/// </summary>
		protected internal virtual CheckState GetCheckState(object value)
		{
			QueryCheckStateByValueEventHandler handler = QueryCheckStateByValue;
			if (handler != null)
			{
				QueryCheckStateByValueEventArgs e = new QueryCheckStateByValueEventArgs(value);
				handler(this, e);
				if (e.Handled)
					return e.CheckState;
			}
			if (value is CheckState)
				return (CheckState)value;
			if (value == null || value is DBNull)
				return allowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
			return Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked;
		}

		/// <summary>
		/// The value the check state stands for: the QueryValueByCheckState handler's answer, else
		/// true / false (null for Indeterminate).
		/// </summary>
		internal object GetValue(CheckState state, out bool handled)
		{
			handled = false;
			QueryValueByCheckStateEventHandler handler = QueryValueByCheckState;
			if (handler != null)
			{
				QueryValueByCheckStateEventArgs e = new QueryValueByCheckStateEventArgs(state);
				handler(this, e);
				if (e.Handled)
				{
					handled = true;
					return e.Value;
				}
			}
			return state == CheckState.Indeterminate ? null : (object)(state == CheckState.Checked);
		}

		/// <summary>
		/// The value a cell holding oldValue gets for the check state.
		/// </summary>
		protected internal virtual object GetEditValue(object oldValue, CheckState state)
		{
			bool handled;
			return GetValue(state, out handled);
		}

		internal void RaiseEditValueChanged(object editor)
		{
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(editor, EventArgs.Empty);
			handler = CheckedChanged;
			if (handler != null)
				handler(editor, EventArgs.Empty);
			RaiseItemEditValueChanged(editor);
		}
	
		public DevExpress.Utils.DefaultBoolean AllowHtmlDraw { get; set; }

		/// <summary>
		/// Raised when a link (&lt;href&gt;) of an HTML-drawn caption is clicked.
		/// </summary>
		public event DevExpress.Utils.HyperlinkClickEventHandler HyperlinkClick;

		/// <summary>
		/// Raises HyperlinkClick for the link of the caption.
		/// </summary>
		public void RaiseHyperlinkClick(DevExpress.Utils.HyperlinkClickEventArgs e)
		{
			DevExpress.Utils.HyperlinkClickEventHandler handler = HyperlinkClick;
			if (handler != null)
				handler(this, e);
		}

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		/// <summary>
		/// The picture an unchecked box shows instead of the standard one.
		/// </summary>
		public System.Drawing.Image PictureUnchecked { get; set; }
}
}
