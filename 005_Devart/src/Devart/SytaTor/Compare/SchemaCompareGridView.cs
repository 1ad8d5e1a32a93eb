using DevExpress.XtraGrid.Views.Base;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The grid view of a schema comparison result; derived views change how cells are drawn.
	/// </summary>
	public class SchemaCompareGridView : BaseCompareGridView
	{
		public SchemaCompareGridView()
		{
			CustomDrawCell += (sender, e) => OnCustomDrawCell(e);
		}

		/// <summary>
		/// Lets a derived view change a cell's colours and text before it is shown.
		/// </summary>
		protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
		{
		}
	}
}
