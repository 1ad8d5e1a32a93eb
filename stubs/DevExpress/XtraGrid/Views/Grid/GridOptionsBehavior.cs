// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior (DevExpress, which cannot be had here):
// whether a grid view's cells can be edited and rows added or deleted.
using System;

using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsBehavior
	{
		private bool editable = true;
		private bool readOnly;
		private DefaultBoolean allowAddRows = DefaultBoolean.Default;
		private DefaultBoolean allowDeleteRows = DefaultBoolean.Default;

		internal event EventHandler Changed;

		public bool Editable
		{
			get { return editable; }
			set { editable = value; OnChanged(); }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnChanged(); }
		}

		public DefaultBoolean AllowAddRows
		{
			get { return allowAddRows; }
			set { allowAddRows = value; OnChanged(); }
		}

		public DefaultBoolean AllowDeleteRows
		{
			get { return allowDeleteRows; }
			set { allowDeleteRows = value; OnChanged(); }
		}

		public bool FocusLeaveOnTab { get; set; }

		public GridEditingMode EditingMode { get; set; }

		public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }

		/// <summary>
		/// DevExpress opens every group row; the stand-in shows no group rows.
		/// </summary>
		public bool AutoExpandAllGroups { get; set; }

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
