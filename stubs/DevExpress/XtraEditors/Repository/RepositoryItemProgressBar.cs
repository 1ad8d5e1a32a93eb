// Replaces DevExpress.XtraEditors.Repository.RepositoryItemProgressBar (DevExpress, which cannot be
// had here): the range and step of a progress bar editor.
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemProgressBar : RepositoryItem
	{
		public int Minimum { get; set; }

		public int Maximum { get; set; } = 100;

		public int Step { get; set; } = 10;
	}
}
