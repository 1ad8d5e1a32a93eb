// Replaces DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (DevExpress, which cannot be
// had here): a grid column edited with it shows its cells' images.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public PictureSizeMode SizeMode { get; set; }
	}
}
