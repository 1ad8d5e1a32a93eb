// Replaces DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress, which cannot be had here):
// what a grid column lets the user do; the column's grid cell follows them.
using System;

using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		private bool allowEdit = true;
		private bool readOnly;
		private bool allowFocus = true;
		private bool allowMove = true;
		private bool allowSize = true;
		private bool fixedWidth;
		private bool showCaption = true;
		private DefaultBoolean allowSort = DefaultBoolean.Default;

		internal event EventHandler Changed;

		public bool AllowEdit
		{
			get { return allowEdit; }
			set { allowEdit = value; OnChanged(); }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnChanged(); }
		}

		public bool AllowFocus
		{
			get { return allowFocus; }
			set { allowFocus = value; OnChanged(); }
		}

		public bool AllowMove
		{
			get { return allowMove; }
			set { allowMove = value; OnChanged(); }
		}

		public bool AllowSize
		{
			get { return allowSize; }
			set { allowSize = value; OnChanged(); }
		}

		public bool FixedWidth
		{
			get { return fixedWidth; }
			set { fixedWidth = value; OnChanged(); }
		}

		public bool ShowCaption
		{
			get { return showCaption; }
			set { showCaption = value; OnChanged(); }
		}

		public DefaultBoolean AllowSort
		{
			get { return allowSort; }
			set { allowSort = value; OnChanged(); }
		}

		/// <summary>
		/// This defaults to false here and raises no Changed, while in DevExpress a column shows in
		/// the customization form by default.
		/// </summary>
		public bool ShowInCustomizationForm { get; set; }

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public bool ShowInExpressionEditor { get; set; } = true;
	}
}
