// Replaces DevExpress.XtraEditors.Controls.ImageComboBoxItem (DevExpress, which cannot be had here):
// an item of an image combo box: the value a cell holds, the text shown for it and its image.
namespace DevExpress.XtraEditors.Controls
{
	public class ImageComboBoxItem
	{
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		/// <summary>
		/// An item for the value, described by its text.
		/// </summary>
		public ImageComboBoxItem(object value, int imageIndex)
			: this(value == null ? string.Empty : value.ToString(), value, imageIndex)
		{
		}

		public string Description { get; set; }

		public object Value { get; set; }

		public int ImageIndex { get; set; }

		public override string ToString()
		{
			return Description;
		}
	}
}
