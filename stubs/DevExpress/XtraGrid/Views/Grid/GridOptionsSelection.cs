// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsSelection (DevExpress, which cannot be had here):
// whether several rows can be selected.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsSelection
	{
		private bool multiSelect;

		internal event EventHandler Changed;

		public bool MultiSelect
		{
			get { return multiSelect; }
			set { multiSelect = value; OnChanged(); }
		}

		/// <summary>
		/// This defaults to false here, while DevExpress defaults it to true.
		/// </summary>
		public bool EnableAppearanceFocusedCell { get; set; }

		public bool EnableAppearanceFocusedRow { get; set; } = true;

		public bool InvertSelection { get; set; }

		public bool EnableAppearanceHideSelection { get; set; }

		public bool UseIndicatorForSelection { get; set; }

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
