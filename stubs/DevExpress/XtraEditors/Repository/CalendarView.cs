// Replaces DevExpress.XtraEditors.Repository.CalendarView (DevExpress, which cannot be had here): the
// look of a date editor's drop-down calendar.
namespace DevExpress.XtraEditors.Repository
{
	public enum CalendarView
	{
		Default,
		Classic,
		Vista,
		TouchUI
	}
}
