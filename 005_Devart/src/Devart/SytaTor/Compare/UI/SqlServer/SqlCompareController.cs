/*
 * Adapts the generic compare controller's grid editing for SQL Server. Columns whose data type is
 * named geometry get a blob repository editor. Large-object data for a cell comes from the
 * column's editor when that editor is a LOB edit item.
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Implements the SqlServer specific compare controller.
    /// </summary>
    internal class SqlCompareController : Devart.SytaTor.Compare.CompareController
    {
        /// <summary>
        /// Initializes a new instance of the SqlCompareController class.
        /// </summary>
        public SqlCompareController(Devart.Shell.IIocContainer container, Devart.SytaTor.ComparisonState state, Devart.SytaTor.Compare.UI.DataComparison.DataComparisonResultsControl owner, Devart.SytaTor.Compare.CompareGridControl gridControl, Devart.SytaTor.Compare.CompareGridView gridView, System.Boolean isSourceOwner = false)
            : base(container, state, owner, gridControl, gridView, isSourceOwner)
        {
        }

        /// <summary>
        /// Configuring the cell editor for the specified table column.
        /// </summary>
        protected override void SetupCustomEditor(DevExpress.XtraGrid.Columns.GridColumn gridColumn, Devart.SytaTor.IDbTable dataTable)
        {
            // The column is found by the grid column's field name, and a null result skips the
            // custom editor.
            Devart.SytaTor.IDbColumn column = ((Devart.SytaTor.IDbColumnsContainer)dataTable).Columns[gridColumn.FieldName];
            if (column != null)
            {
                if (column.DataType.Name == "geometry")
                    gridColumn.ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)container.Resolve<Devart.SytaTor.IRepositoryItemFactory>().CreateRepositoryEditor(Devart.SytaTor.RepositoryEditorType.Blob, null);
            }
            // The base setup still runs for every column, whether or not it is geometry.
            base.SetupCustomEditor(gridColumn, dataTable);
        }

        protected override Devart.SytaTor.ILobData CustomCreateLob(System.Boolean isSource, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // A column whose editor is not a LOB edit item, such as a plain text editor, yields
            // null.
            if (column.ColumnEdit is Devart.SytaTor.IRepositoryItemLobEdit editor)
                return editor.DefaultLobData;
            return null;
        }
    }
}
