/*
 * Presents one cursor plan operation as a node of the virtual plan tree. The constructor requires
 * the operation and precomputes the estimated row count from the root relational operator of its
 * query plan. Text, image and warnings are derived from the operation type and the query plan. The
 * children are the plan's root operator, followed by one node per UDF entry.
 */
using System;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

using Devart.SytaTor.UI.Shared;
using Devart.SytaTor.UI.Shared.Controls;




namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    internal class CursorOperationViewModel : AbstractCellTreeListData
    {
        /// <summary>
        /// Never null after construction; every member reads through it.
        /// </summary>
        private CursorPlanTypeOperation operation;

        /// <summary>
        /// Computed once in the constructor, so later changes to the operator's estimates are not
        /// reflected in EstRows.
        /// </summary>
        private ulong estimatedRows;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorOperationViewModel"/> class.
        /// </summary>
        public CursorOperationViewModel(CursorPlanTypeOperation operation)
        {
            if (operation == null)
                throw new ArgumentNullException("operation");
            this.operation = operation;

            try
            {
                // The product of estimated rows per execution and estimated executions; for
                // example, 1000 rows times 5 executions gives 5000. Convert.ToUInt64 throws
                // OverflowException when the product lies outside the ulong range, such as a
                // negative value or one above ulong.MaxValue, and that case is clamped to
                // ulong.MaxValue.
                estimatedRows = Convert.ToUInt64(Operation.EstimateRows * Operation.EstimatedExecutions);
            }
            catch (OverflowException)
            {
                estimatedRows = ulong.MaxValue;
            }
        }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public RelOpType Operation
        {
            // Not cached; each read goes through QueryPlan.RelOp again.
            get { return operation.QueryPlan.RelOp; }
        }

        public override ulong EstRows
        {
            get
            {
                return estimatedRows;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                // The resource key is the enum name plus "Description", so FetchQuery looks up
                // "FetchQueryDescription". ResourceManager.GetString returns null when no such key
                // exists.
                return MsSqlProfilerSR.ResourceManager.GetString(string.Format("{0}Description", operation.OperationType.ToString()));
            }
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
        /// Gets a value indicating whether this <see cref="CursorOperationViewModel"/> has warning.
        /// </summary>
        /// <value><c>true</c> if has warning; otherwise, <c>false</c>.</value>
        public override bool HasWarnings
        {
            get
            {
                // True when the query plan is non-null and has non-empty warnings, at least one
                // missing index or non-empty unmatched indexes.
                return CreateErrorNode(operation.QueryPlan);
            }
        }

        /// <summary>
        /// Gets the index of the image.
        /// </summary>
        /// <value>The index of the image.</value>
        public override int ImageIndex
        {
            get
            {
                // FetchQuery, PopulateQuery and RefreshQuery each get their own index; any other
                // operation type falls back to 4500.
                switch (operation.OperationType)
                {
                    case CursorPlanTypeOperationOperationType.FetchQuery:
                        return 4570;
                    case CursorPlanTypeOperationOperationType.PopulateQuery:
                        return 4572;
                    case CursorPlanTypeOperationOperationType.RefreshQuery:
                        return 4573;
                    default:
                        return 4500;
                }
            }
        }

        /// <summary>
        /// Virtual tree get cell value.
        /// </summary>
        /// <param name="info">The cell value info.</param>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            var columnName = info.Column.Name;
            // Only the Statement column is filled; any other column keeps whatever value the info
            // object already holds.
            if (columnName == "Statement")
            {
                info.CellData = MsSqlPlanHints.Hint(operation.OperationType.ToString(), false);
            }
        }

        /// <summary>
        /// Gets the child nodes internal.
        /// </summary>
        /// <returns></returns>
        protected override System.Collections.Generic.List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            // The root operator node always comes first and is created with its estimated subtree
            // cost. The base class later filters this list.
            var relOp = operation.QueryPlan.RelOp;
            if (operation.UDF == null)
                return new System.Collections.Generic.List<AbstractCellTreeListData>(new[] { ViewModelFactory.Create(relOp.GetType(), relOp, relOp.EstimatedTotalSubtreeCost) });
            else
            {
                System.Collections.Generic.List<AbstractCellTreeListData> result = new System.Collections.Generic.List<AbstractCellTreeListData>();
                result.Add(ViewModelFactory.Create(relOp.GetType(), relOp, relOp.EstimatedTotalSubtreeCost));
                // UDF nodes follow in array order, so two UDF entries give three children.
                for (int i = 0; i < operation.UDF.Length; i++)
                    result.Add(ViewModelFactory.Create(operation.UDF[i].GetType(),operation.UDF[i],true));
                return result;
            }
        }
    }
}
