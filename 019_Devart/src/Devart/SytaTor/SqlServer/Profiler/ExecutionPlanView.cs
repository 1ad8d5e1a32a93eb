/*
 * Shows a SQL Server execution plan as a tree list, one node per statement or operator, with
 * twenty columns of estimated and actual figures. InitializeTreeList builds the columns, sets
 * their number formats and fixed order, and hooks custom cell drawing. The constructor attaches a
 * tooltip controller. ShowInfo hides the five actual-only columns when no operation has actual
 * rows, and best-fits column widths only when the data differs from what the tree list is already
 * bound to. The tooltip handler and the cell-draw handler both read the node's
 * AbstractCellTreeListData, skip the Statement and Object text columns, and hand the checks to
 * ProfilerUtils.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;
using Devart.SytaTor.QueryProfiler;
using Devart.Windows.Forms.Utils;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

namespace Devart.SytaTor.SqlServer.Profiler
{
    public class ExecutionPlanView : ExecutionPlanControl
    {

        public ExecutionPlanView(QueryProfiler.SqlProfilerControl profilerControl) : base(profilerControl)
        {
            // Runs after the base constructor, because the tooltip controller is attached to
            // treeList, which must already exist.
            InitializeToolTipController();
        }

        public override void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
        {

            // The operations are collected from the element's data, and HasActualRows decides for
            // all of them together whether the actual columns make sense.
            List<AbstractCellTreeListData> columns = ProfilerUtils.GetOperations(element.Data as AbstractCellTreeListData);
            bool showActualColumns = ProfilerUtils.HasActualRows(columns);
            // Only these five actual columns are toggled. The estimated columns and the other
            // columns stay visible whatever the data holds.
            ActualRows.Visible = showActualColumns;
            ActualExecutions.Visible = showActualColumns;
            ActualDataSize.Visible = showActualColumns;
            ActualRebinds.Visible = showActualColumns;
            ActualRewinds.Visible = showActualColumns;

            // Captured before the base call. If the same data is shown again, widths the user has
            // resized are kept; new data gets refitted.
            bool fitColumnsToContent = treeList.DataSource != element.Data;

            base.ShowInfo(profilerResult, element, headerText);

            if (fitColumnsToContent)
            {
                treeList.BestFitColumns();
            }
        }

        /// <summary>
        /// Each column is created with a Name matching its field name, a caption, and mostly a
        /// tooltip. All of them are added in one AddRange, whose order later becomes their display
        /// order.
        /// </summary>
        protected override void InitializeTreeList()
        {
            base.InitializeTreeList();

            Statement = new TreeListColumn
            {
                Name = "Statement",
                Caption = MsSqlProfilerSR.StatementOrOperation
            };

            Object = new TreeListColumn
            {
                Name = "Object",
                Caption = MsSqlProfilerSR.Object
            };

            EstCost = new TreeListColumn
            {
                Name = "EstCost",
                Caption = MsSqlProfilerSR.EstCost,
                ToolTip = MsSqlProfilerSR.EstimatedCost
            };

            ActualRows = new TreeListColumn
            {
                Name = "ActualRows",
                Caption = MsSqlProfilerSR.ActualRows,
                ToolTip = MsSqlProfilerSR.ActualRows
            };

            EstRows = new TreeListColumn
            {
                Name = "EstRows",
                Caption = MsSqlProfilerSR.EstimatedRows,
                ToolTip = MsSqlProfilerSR.EstimatedRows
            };

            ActualExecutions = new TreeListColumn
            {
                Name = "ActualExecutions",
                Caption = MsSqlProfilerSR.ActualExecutions,
                ToolTip = MsSqlProfilerSR.ActualExecutions
            };

            EstExecutions = new TreeListColumn
            {
                Name = "EstExecutions",
                Caption = MsSqlProfilerSR.EstimatedExecutions,
                ToolTip = MsSqlProfilerSR.EstimatedExecutions
            };

            EstCPUCost = new TreeListColumn
            {
                Name = "EstCPUCost",
                Caption = MsSqlProfilerSR.EstCPUCost,
                ToolTip = MsSqlProfilerSR.EstimateCPUCost
            };

            EstIOCost = new TreeListColumn
            {
                Name = "EstIOCost",
                Caption = MsSqlProfilerSR.EstIOCost,
                ToolTip = MsSqlProfilerSR.EstimatedIOCost
            };

            ActualDataSize = new TreeListColumn
            {
                Name = "ActualDataSize",
                Caption = MsSqlProfilerSR.ActualDataSize,
                ToolTip = MsSqlProfilerSR.ActualDataSize
            };

            EstDataSize = new TreeListColumn
            {
                Name = "EstDataSize",
                Caption = MsSqlProfilerSR.EstimatedDataSize,
                ToolTip = MsSqlProfilerSR.EstimatedDataSize
            };

            Parallel = new TreeListColumn
            {
                Name = "Parallel",
                Caption = MsSqlProfilerSR.Parallel,
                ToolTip = MsSqlProfilerSR.Parallel
            };

            Ordered = new TreeListColumn
            {
                Name = "Ordered",
                Caption = MsSqlProfilerSR.Ordered,
                ToolTip = MsSqlProfilerSR.Ordered
            };

            ActualRebinds = new TreeListColumn
            {
                Name = "ActualRebinds",
                Caption = MsSqlProfilerSR.ActualRebinds,
                ToolTip = MsSqlProfilerSR.ActualRebinds
            };

            EstRebinds = new TreeListColumn
            {
                Name = "EstRebinds",
                Caption = MsSqlProfilerSR.EstimatedRebinds,
                ToolTip = MsSqlProfilerSR.EstimatedRebinds
            };

            ActualRewinds = new TreeListColumn
            {
                Name = "ActualRewinds",
                Caption = MsSqlProfilerSR.ActualRewinds,
                ToolTip = MsSqlProfilerSR.ActualRewinds
            };

            EstRewinds = new TreeListColumn
            {
                Name = "EstRewinds",
                Caption = MsSqlProfilerSR.EstimatedRewinds,
                ToolTip = MsSqlProfilerSR.EstimatedRewinds
            };

            Partitioned = new TreeListColumn
            {
                Name = "Partitioned",
                Caption = MsSqlProfilerSR.Partitioned,
                ToolTip = MsSqlProfilerSR.Partitioned
            };

            EstTotalCost = new TreeListColumn
            {
                Name = "EstTotalCost",
                Caption = MsSqlProfilerSR.EstOperatorCost,
                ToolTip = MsSqlProfilerSR.EstimatedOperatorCost
            };

            EstSubtreeCost = new TreeListColumn
            {
                Name = "EstSubtreeCost",
                Caption = MsSqlProfilerSR.EstSubtreeCost,
                ToolTip = MsSqlProfilerSR.EstimatedTotalSubtreeCost
            };

            // The order here is the on-screen order, because the loop below sets VisibleIndex from
            // each column's position in the collection.
            treeList.Columns.AddRange(new TreeListColumn[]
            {
                Statement, Object, EstCost, ActualRows, EstRows, ActualExecutions, EstExecutions, EstCPUCost, EstIOCost, ActualDataSize, EstDataSize, Parallel,
                Ordered, ActualRebinds, EstRebinds, ActualRewinds, EstRewinds, Partitioned, EstTotalCost,
                EstSubtreeCost
            });

            // The cost columns show at least one decimal place and up to fifteen more. For
            // example, 0.5 shows as 0.5 and 12.34567 as 12.34567.
            SetPercentColumnsFormat(EstCPUCost);
            SetPercentColumnsFormat(EstIOCost);
            SetPercentColumnsFormat(EstTotalCost);
            // The % in the format multiplies by 100, so a stored 0.1234 shows as 12.3 %; the value
            // is expected as a fraction.
            EstSubtreeCost.Format.FormatType = FormatType.Numeric;
            EstSubtreeCost.Format.FormatString = "#0.0 %";
            SetPercentColumnsFormat(EstCost);
            // Count columns show whole numbers with spaces between three-digit groups, so the
            // digits of 1234567 read 1 234 567. The trailing 0 placeholder makes zero show as 0
            // rather than blank.
            SetGroupedColumnsFormat(ActualRows);
            SetGroupedColumnsFormat(EstRows);
            SetGroupedColumnsFormat(ActualExecutions);
            SetGroupedColumnsFormat(EstExecutions);
            SetGroupedColumnsFormat(ActualDataSize);
            SetGroupedColumnsFormat(EstDataSize);
            SetGroupedColumnsFormat(ActualRebinds);
            SetGroupedColumnsFormat(ActualRewinds);
            SetGroupedColumnsFormat(EstRebinds);
            SetGroupedColumnsFormat(EstRewinds);
            // VisibleIndex pins each column to its collection position. Moving and sorting are
            // turned off so that order and the tree order of the plan stay fixed, but resizing is
            // allowed.
            for (int c = 0; c < treeList.Columns.Count; c++)
            {
                TreeListColumn coli = treeList.Columns[c];
                coli.VisibleIndex = c;
                coli.OptionsColumn.AllowMove = false;
                coli.OptionsColumn.AllowSort = false;
                coli.OptionsColumn.AllowSize = true;
            }

            treeList.OptionsView.ShowColumns = true;
            treeList.OptionsBehavior.Editable = false;
            // Multiple nodes can be selected at once. Cells cannot be edited, and node heights can
            // be resized.
            treeList.OptionsSelection.MultiSelect = true;
            treeList.OptionsBehavior.ResizeNodes = true;
            treeList.CustomDrawNodeCell += treeList_CustomDrawNodeCell;
        }

        /// <summary>
        /// Created in InitializeToolTipController and attached to treeList, where it supplies the
        /// per-cell tooltips.
        /// </summary>
        private DToolTipController toolTipController;

        private TreeListColumn Statement;
        private TreeListColumn Object;
        private TreeListColumn EstCost;
        private TreeListColumn ActualRows;
        private TreeListColumn EstRows;
        private TreeListColumn ActualExecutions;
        private TreeListColumn EstExecutions;
        private TreeListColumn EstCPUCost;
        private TreeListColumn EstIOCost;
        private TreeListColumn ActualDataSize;
        private TreeListColumn EstDataSize;
        private TreeListColumn Parallel;
        private TreeListColumn Ordered;
        private TreeListColumn ActualRebinds;
        private TreeListColumn EstRebinds;
        private TreeListColumn ActualRewinds;
        private TreeListColumn EstRewinds;
        private TreeListColumn Partitioned;
        private TreeListColumn EstTotalCost;
        private TreeListColumn EstSubtreeCost;

        /// <summary>
        /// The tooltip does not close on click and hides itself after 1500 milliseconds.
        /// </summary>
        private void InitializeToolTipController()
        {
            toolTipController = new DToolTipController();
            toolTipController.CloseOnClick = DefaultBoolean.False;
            toolTipController.AutoPopDelay = 1500;
            toolTipController.GetActiveObjectInfo += toolTipController_GetActiveObjectInfo;
            treeList.ToolTipController = toolTipController;
        }

        /// <summary>
        /// Makes sure a node's tooltip exists and marks heavy operations. Cells in the Statement
        /// and Object columns are left as they are.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            AbstractCellTreeListData nodeData = null;
            if (e.Info == null)
            {
                // With no tooltip proposed yet, the mouse position is hit-tested. A tooltip with
                // empty text is created only for a cell outside the two text columns.
                TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);

                if (hitInfo.HitInfoType == HitInfoType.Cell && hitInfo.Column != Object && hitInfo.Column != Statement)
                {
                    nodeData = treeList.GetDataRecordByNode(hitInfo.Node) as AbstractCellTreeListData;
                    e.Info = new ToolTipControlInfo(nodeData, string.Empty);
                }
            }
            else
            {
                // When the grid already proposed a cell tooltip, the node is read from that
                // proposal and the tooltip is kept as it is.
                TreeListCellToolTipInfo objInfo = e.Info.Object as TreeListCellToolTipInfo;
                if (objInfo != null && objInfo.Column != Object && objInfo.Column != Statement)
                {
                    nodeData = treeList.GetDataRecordByNode(objInfo.Node) as AbstractCellTreeListData;
                }
            }

            // Nodes that pass IsHeavyOperation get a warning title and image; e.Info is always set on this
            // path, because nodeData is assigned only inside branches where e.Info is not null.
            if (nodeData != null && ProfilerUtils.IsHeavyOperation(nodeData))
            {
                e.Info.Title = MsSqlProfilerSR.ScanMore100Rows;
                e.Info.ToolTipImage = Shell.ServiceManager.Images.GetImage(21);
            }
        }

        /// <summary>
        /// Used for the estimated cost columns.
        /// </summary>
        private void SetPercentColumnsFormat(TreeListColumn column)
        {
            column.Format.FormatType = FormatType.Numeric;
            column.Format.FormatString = "###0.0##############";
        }

        /// <summary>
        /// Used for the row, execution, data-size, rebind and rewind columns, both actual and
        /// estimated.
        /// </summary>
        private void SetGroupedColumnsFormat(TreeListColumn column)
        {
            column.Format.FormatType = FormatType.Numeric;
            column.Format.FormatString = "### ### ### ### ### ### ### ### ##0";
        }

        private void treeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Text columns are never restyled, and the direct cast assumes every node record is an
            // AbstractCellTreeListData.
            if (e.Column != Statement && e.Column != Object)
            {
                // Passes e.Column.Name, which is the Name string set in InitializeTreeList.
                // Renaming a column changes what SetCellAppearance receives.
                ProfilerUtils.SetCellAppearance(e.Appearance, e.Column.Name, (AbstractCellTreeListData) treeList.GetDataRecordByNode(e.Node));
            }
        }
    }
}
