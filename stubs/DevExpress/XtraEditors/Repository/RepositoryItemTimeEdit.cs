// Replaces DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit (DevExpress, which cannot be had
// here): the settings of a time editor (its buttons).
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
	}
}
