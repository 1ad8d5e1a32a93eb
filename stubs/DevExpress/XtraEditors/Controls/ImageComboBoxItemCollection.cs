// Replaces DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress, which cannot be had
// here): the items of an image combo box editor.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
	{
		public void AddRange(ImageComboBoxItem[] items)
		{
			foreach (ImageComboBoxItem item in items)
				Add(item);
		}

		/// <summary>
		/// The item whose Value equals the value, or null.
		/// </summary>
		public ImageComboBoxItem GetItem(object value)
		{
			foreach (ImageComboBoxItem item in this)
			{
				if (Equals(item.Value, value))
					return item;
			}
			return null;
		}
	}
}
