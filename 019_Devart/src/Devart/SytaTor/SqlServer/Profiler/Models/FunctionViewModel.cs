using System.Collections.Generic;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

using Devart.SytaTor.UI.Shared.Controls;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    internal class FunctionViewModel : AbstractCellTreeListData
    {
        private bool isFunction;
        private FunctionType functionType;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionViewModel"/> class.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="isFunction">if set to <c>true</c> [is function].</param>
        public FunctionViewModel(FunctionType function, bool isFunction)
        {
            this.functionType = function;
            this.isFunction = isFunction;
        }

        /// <summary>
        /// Gets the index of the image.
        /// </summary>
        /// <value>The index of the image.</value>
        public override int ImageIndex
        {
            // Chooses the image index by whether the node is a function (true) or a stored
            // procedure (false).
            get { return isFunction
                ? 4565
                : 2109; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the StatementValue.
        /// </summary>
        /// <value></value>
        public override object StatementValue
        {
            get { return functionType.ProcName; }
        }

        /// <summary>
        /// Gets the name of the procedure.
        /// </summary>
        /// <value>The name of the procedure.</value>
        public string ProcedureName
        {
            // Exactly one of ProcedureName and FunctionName is non-null, chosen by isFunction.
            // Both throw if ProcName is null.
            get { return isFunction ? null : StatementValue.ToString();}
        }

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <value>The name of the function.</value>
        public string FunctionName
        {
            get { return isFunction ? StatementValue.ToString() : null; }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return isFunction ? MsSqlProfilerSR.UDF : MsSqlProfilerSR.StoredProc; }
        }

        /// <summary>
        /// Virtual tree get cell value.
        /// </summary>
        /// <param name="info">The cell value info.</param>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            var columnName = info.Column.Name;
            if (columnName == "Statement")
                info.CellData = isFunction ? MsSqlProfilerSR.UDF : MsSqlProfilerSR.StoredProc;
            else if (columnName == "Object")
                info.CellData = functionType.ProcName;
        }

        /// <summary>
        /// Virtual tree set cell value.
        /// </summary>
        /// <param name="info">The cell value info.</param>
        public override void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            // Nodes are read-only, so any edit attempt throws.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gets the child nodes internal.
        /// </summary>
        /// <returns></returns>
        protected override System.Collections.Generic.List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            // Returns null rather than an empty list when there are no statements, so the node
            // shows no children.
            if (functionType.Statements == null || functionType.Statements.Items == null)
                return null;

            List<AbstractCellTreeListData> result = new List<AbstractCellTreeListData>();
            for (int i = 0; i < functionType.Statements.Items.Length; i++)
                result.Add(ViewModelFactory.Create(functionType.Statements.Items[i].GetType(), functionType.Statements.Items[i]));

            return result;
        }
    }
}
