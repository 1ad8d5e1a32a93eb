using System;
using System.Collections.Generic;
using Devart.SytaTor.UI.Shared;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

using Devart.SytaTor.UI.Shared.Controls;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    internal class ReceivePlanTypeOperationViewModel:AbstractCellTreeListData
    {
        private ReceivePlanTypeOperation operation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceivePlanTypeOperationViewModel"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public ReceivePlanTypeOperationViewModel(ReceivePlanTypeOperation operation)
        {
            if (operation == null)
                throw new ArgumentNullException("operation");
            this.operation = operation;
        }

        /// <summary>
        /// Gets the index of the image.
        /// </summary>
        /// <value>No image.</value>
        public override int ImageIndex
        {
            // -1 means no image is shown for this node.
            get { return -1; }
        }

        /// <summary>
        /// Gets the StatementValue.
        /// </summary>
        /// <value></value>
        public override object StatementValue
        {
            get
            {
                return MsSqlPlanHints.Hint(operation.OperationType.ToString(), false);
            }
        }

        /// <summary>
        /// Virtual tree get cell value.
        /// </summary>
        /// <param name="info">The cell value info.</param>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            var columnName = info.Column.Name;
            if (columnName == "Statement")
            {
                // The Statement column reuses the hint text from StatementValue, so both always
                // show the same value.
                info.CellData = StatementValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ReceivePlanTypeOperationViewModel"/> has warning.
        /// </summary>
        /// <value><c>true</c> if has warning; otherwise, <c>false</c>.</value>
        public override bool HasWarnings
        {
            get
            {
                return CreateErrorNode(operation.QueryPlan);
            }
        }

        /// <summary>
        /// Gets the child nodes internal.
        /// </summary>
        /// <returns></returns>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            // With no plan, the node has no children, and HasWarnings also returns false.
            if (operation.QueryPlan == null)
                return null;

            var relOp = operation.QueryPlan.RelOp;
            return new List<AbstractCellTreeListData>(new[] { ViewModelFactory.Create(relOp.GetType(), relOp, relOp.EstimatedTotalSubtreeCost) });
        }
    }
}
