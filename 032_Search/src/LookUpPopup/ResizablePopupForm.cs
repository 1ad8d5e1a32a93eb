/*
 * Popup list that hides its close button and size bar and, while open, fits its height to the
 * filtered rows. Height is rows times row height plus border height, so 4 rows of 18 with a border
 * of 2 gives 74. A filter leaving no rows hides the popup.
 */
namespace LookUpPopup
{
	using System;
	using System.Drawing;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Popup;

	internal class ResizablePopupForm : PopupLookUpEditForm
	{
		private Size borderSize;

		public ResizablePopupForm(LookUpEdit ownerEdit) : base(ownerEdit)
		{
			fCloseButtonStyle = BlobCloseButtonStyle.None;
			ViewInfo.ShowSizeBar = false;
			Filter.FilteredListChanged += OnFilteredListChanged;
			borderSize = ViewInfo.CalcBorderSize();
		}

		protected override void Dispose(bool disposing)
		{
			Filter.FilteredListChanged -= OnFilteredListChanged;
			base.Dispose(disposing);
		}

		private void OnFilteredListChanged(object sender, EventArgs args)
		{
			if (OwnerEdit.IsPopupOpen)
			{
				Size = new Size(Size.Width, Filter.RowCount * ViewInfo.RowHeight + borderSize.Height);
				Visible = Filter.RowCount > 0;
			}
		}
	}
}
