using Devart.Shell.Controls;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// Represents the customized <see cref="CustomGridView"/> with added scroller to scroll the another control during selecting rows within 
	/// source grid.
	/// </summary>
	internal class ActionsGridView : CustomGridView
	{
		/// <summary>
		/// Syncs scroller value with added scroller.
		/// </summary>
		public void SyncScroller()
		{
			// Passes the row count so the attached scroller tracks the same range as this grid's
			// rows.
			this.Scroller.OnVScroll(RowCount);
		}

		/// <summary>
		/// Copies column value from the current grid view position to the clipboard.
		/// </summary>
		public void CopyFocusedValue()
		{
			// Copies nothing when the focused cell has no display text, so an empty or null value
			// leaves the clipboard unchanged.
			var displayText = this.GetFocusedDisplayText();
			if (!string.IsNullOrEmpty(displayText))
			{
				Devart.Shell.Common.Utils.ClipboardUtils.SetDataToClipboard(displayText, System.Windows.Forms.DataFormats.Text);
			}
		}

		/// <summary>
		/// Invokes additional logic after changes in grid layout after which columns width could change.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if column width could be changed after some fired event; otherwise, <see langword="false"/>.
		/// </returns>
		protected override bool CanBestFitAfterLayoutChanged()
		{
			// Always false, so layout changes never trigger an automatic best-fit of column
			// widths.
			return false;
		}
	}
}
