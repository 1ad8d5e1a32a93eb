// Replaces DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress, which cannot be
// had here): a cell editor that shows a value as its item's description (and image).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemImageComboBox : RepositoryItem
	{
		private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

		/// <summary>
		/// The images of the items (an ImageList).
		/// </summary>
		public object SmallImages { get; set; }

		/// <summary>
		/// The large images of the items (an ImageList; the cells show the small ones).
		/// </summary>
		public object LargeImages { get; set; }

		/// <summary>
		/// Whether a value can be typed (the grid's cells pick items only).
		/// </summary>
		public DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle { get; set; }

		public ImageComboBoxItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The text shown for a value: its item's description, else the value's own text.
		/// </summary>
		public string GetDisplayText(object value)
		{
			ImageComboBoxItem item = items.GetItem(value);
			return item != null ? item.Description : (value != null ? value.ToString() : string.Empty);
		}
	
		public bool AutoHeight { get; set; } = true;

		public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
}
}
