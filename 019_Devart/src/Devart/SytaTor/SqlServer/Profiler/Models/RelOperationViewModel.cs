/*
 * Presents one relational operator of a SQL Server plan as a tree row and computes its cost
 * columns. The constructor captures the operator, a total subtree cost that is passed unchanged to
 * every descendant, the display name and icon, and row, CPU and IO estimates. Child rows are found
 * by reflection on the operator's Item and built through ViewModelFactory. Percentages and the
 * operator's own cost stay zero until UpdateTotalValues supplies plan-wide CPU and IO totals. At
 * that point own cost is derived by subtracting child costs, and the result is written back to the
 * model as text.
 */
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;
namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Devart.SytaTor;

    internal class RelOperationViewModel : AbstractCellTreeListData
    {
        /// <summary>
        /// Computed once in the constructor; ImageIndex returns it.
        /// </summary>
        private int imageIndex;

        public RelOperationViewModel(RelOpType operation, double totalSubtreeCost)
        {
            // A null operation throws at once; the members below dereference Operation without
            // checks.
            this.Operation = operation ?? throw new ArgumentNullException("operation");
            this.totalSubtreeCost = totalSubtreeCost;
            // Must be assigned before GetImageIndex, which looks up an image constant by this
            // physical operator name.
            this.statementValue = operation.PhysicalOpName;
            this.imageIndex = this.GetImageIndex();

            // Fills the row, CPU and IO estimates. Percentages need a later call to
            // UpdateTotalValues.
            this.UpdateValues();
        }

        public RelOpType Operation { get; }

        /// <summary>
        /// When this operator has no actual rows, walks down the first-child chain to the first
        /// operator that has them. For example, an operator without runtime counts above a scan
        /// that has them reports true. The walk returns false at a leaf or at a child that is not
        /// an operator.
        /// </summary>
        public bool HasActualRows
        {
            get
            {
                if (Operation.ActualRowsSpecified)
                {
                    return true;
                }

                var children = GetChildren();
                if (children == null || children.Count == 0)
                {
                    return false;
                }

                var relOp = children[0] as RelOperationViewModel;
                if (relOp == null)
                {
                    return false;
                }

                return relOp.HasActualRows;
            }
        }

        public override bool HasWarnings
        {
            get { return this.Operation.Warnings != null; }
        }

        /// <summary>
        /// Same first-child walk as HasActualRows. An operator without actual rows above a child
        /// reporting 500 returns 500; the result is 0 when the chain ends first.
        /// </summary>
        public ulong ActualRows
        {
            get
            {
                if (Operation.ActualRowsSpecified)
                {
                    return Operation.ActualRows;
                }

                var children = GetChildren();
                if (children == null || children.Count == 0)
                {
                    return 0;
                }

                var relOp = children[0] as RelOperationViewModel;
                if (relOp == null)
                {
                    return 0;
                }

                return relOp.ActualRows;
            }
        }

        /// <summary>
        /// Average row size times actual rows, e.g. 40 × 500 = 20000. When this operator has no
        /// actual rows, the value comes from the first descendant in the chain that has them.
        /// </summary>
        public double ActualDatafowSize
        {
            get
            {
                if (Operation.ActualRowsSpecified)
                {
                    return Operation.AvgRowSize * Operation.ActualRows;
                }

                var children = GetChildren();
                if (children == null || children.Count == 0)
                {
                    return 0;
                }

                var relOp = children[0] as RelOperationViewModel;
                if (relOp == null)
                {
                    return 0;
                }

                return relOp.ActualDatafowSize;
            }
        }

        /// <summary>
        /// Always true for hash match, sort, RID lookup, table scan, index scan and clustered index
        /// scan. A clustered index seek counts only when the plan marks it as a lookup, and its
        /// Item must then be an IndexScanType or the cast throws.
        /// </summary>
        public bool IsResourceConsumingOperation()
        {
            //Hash Match
            if (Operation.PhysicalOp == PhysicalOpType.HashMatch)
            {
                return true;
            }

            if (Operation.PhysicalOp == PhysicalOpType.Sort)
            {
                return true;
            }

            if (Operation.PhysicalOp == PhysicalOpType.RIDLookup)
            {
                return true;
            }

            //Bookmark Lookup
            if (Operation.PhysicalOp == PhysicalOpType.ClusteredIndexSeek)
            {
                var index = (IndexScanType)Operation.Item;
                return index.LookupSpecified && index.Lookup;
            }

            if (Operation.PhysicalOp == PhysicalOpType.TableScan)
            {
                return true;
            }

            // IndexScan or ClusteredIndexScan
            if (Operation.PhysicalOp == PhysicalOpType.IndexScan ||
                Operation.PhysicalOp == PhysicalOpType.ClusteredIndexScan)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Until this runs, the percent fields are 0. Each total divides this operator's values, so
        /// a zero total gives infinity or NaN rather than an exception. The call also reads the
        /// child rows to work out the operator's own cost.
        /// </summary>
        public void UpdateTotalValues(double totalCPUValue, double totalIOValue)
        {
            this.totalCPUCostValue = totalCPUValue;
            this.totalIOCostValue = totalIOValue;

            this.UpdatePercentValues();
        }

        /// <summary>
        /// The resource key is the PhysicalOp enum name plus "Description"; a missing key gives
        /// null.
        /// </summary>
        public override string Description
        {
            get
            {
                var description = string.Format("{0}Description", Operation.PhysicalOp.ToString());
                return SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager.GetString(description);
            }
        }

        /// <summary>
        /// Keyed by the PhysicalOpName text rather than the enum value used by Description.
        /// </summary>
        public override string ShortDescription
        {
            get
            {
                return SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager
                    .GetString(string.Format("{0}ShortDescription", Operation.PhysicalOpName));
            }
        }

        public override int ImageIndex
        {
            get { return this.imageIndex; }
        }

        /// <summary>
        /// Appends the first object's index kind in parentheses when that kind does not match the
        /// operator family. For example, an IndexSeek on a Clustered index shows "name
        /// (Clustered)", and a ClusteredIndexSeek on a NonClustered index shows "name
        /// (NonClustered)". A Heap, a matching kind, or no objects give the bare name.
        /// </summary>
        public override object StatementValue
        {
            get
            {
                var name = OperationNameUtils.GetProfilerOperationName(statementValue, false);

                var objects = GetObjects();
                if (objects == null || objects.Length == 0)
                {
                    return name;
                }

                var index = objects[0].IndexKind;
                if (index == IndexKindType.Heap)
                {
                    return name;
                }

                switch (index)
                {
                    case IndexKindType.Clustered:
                    case IndexKindType.ViewClustered:
                        break;

                    default:
                        switch (Operation.PhysicalOp)
                        {
                            case PhysicalOpType.ClusteredIndexInsert:
                            case PhysicalOpType.ClusteredIndexSeek:
                            case PhysicalOpType.ClusteredIndexUpdate:
                            case PhysicalOpType.ClusteredIndexDelete:
                            case PhysicalOpType.ClusteredIndexScan:
                            case PhysicalOpType.ClusteredIndexMerge:
                                return $"{name} ({index})";
                        }
                        break;
                }

                switch (index)
                {
                    case IndexKindType.NonClustered:
                    case IndexKindType.ViewNonClustered:
                        break;

                    default:
                        switch (Operation.PhysicalOp)
                        {
                            case PhysicalOpType.NonClusteredIndexInsert:
                            case PhysicalOpType.NonClusteredIndexUpdate:
                            case PhysicalOpType.NonClusteredIndexDelete:
                            case PhysicalOpType.NonClusteredIndexSeek:
                            case PhysicalOpType.NonClusteredIndexScan:
                            case PhysicalOpType.IndexScan:
                            case PhysicalOpType.IndexSeek:
                            case PhysicalOpType.Aggregate:
                                return $"{name} ({index})";
                        }
                        break;
                }

                return name;
            }
        }

        /// <summary>
        /// Text of the first object only, or null when the operator has none.
        /// </summary>
        public override object ObjectValue
        {
            get
            {
                var objects = GetObjects();
                if (objects != null && objects.Length > 0)
                {
                    return objects[0].ToString();
                }

                return null;
            }
        }

        public override double EstCPUPercentCostValue
        {
            get { return this.estimatedPercentCPUCostValue; }
        }
        public override double EstIOPercentCostValue
        {
            get { return this.estimatedPercentIOCostValue; }
        }
        public override double EstOperatorPercentCostValue
        {
            get { return this.estimatedPercentOperatorCostValue; }
        }

        /// <summary>
        /// A fraction, not a percentage: this operator's subtree cost over the total passed to the
        /// constructor, e.g. 0.5 over 2.0 gives 0.25.
        /// </summary>
        public override double EstSubtreeCostValue
        {
            get { return this.Operation.EstimatedTotalSubtreeCost / this.totalSubtreeCost; }
        }

        public override double EstCPUCostValue
        {
            get { return this.estimatedCPUCostValue; }
        }

        public override double EstIOCostValue
        {
            get { return this.estimatedIOCostValue; }
        }

        public override double EstOperatorCostValue
        {
            get { return this.estimatedOperatorCostValue; }
        }

        /// <summary>
        /// The full subtree cost, which UpdateOperatorCostValue subtracts for each child to get the
        /// parent's own cost.
        /// </summary>
        public override double EstTotalCostValue
        {
            get { return Operation.EstimatedTotalSubtreeCost; }
        }

        public override ulong EstRows
        {
            get { return estimatedRows; }
        }

        public override double EstRowSize
        {
            get { return Operation.AvgRowSize; }
        }

        /// <summary>
        /// Row size × estimated rows × estimated executions, e.g. 100 × 50 × 2 = 10000.
        /// </summary>
        public override double EstDataSize
        {
            get { return Operation.AvgRowSize * Operation.EstimateRows * estimatedExecutions; }
        }

        public DataSize EstDataSizeInUnitByte
        {
            get { return ProfilerUtils.ToDataSize(EstDataSize); }
        }

        /// <summary>
        /// "EstCost" shows the operator's own share as a fraction, and "EstTotalCost" shows its own
        /// cost rather than its subtree cost. "ActualExecutions" reads only the first runtime entry
        /// and shows 0 when there is none.
        /// </summary>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
                case "Object":
                    info.CellData = ObjectValue;
                    break;
                case "EstCost":
                    info.CellData = EstOperatorPercentCostValue;
                    break;
                case "ActualRows":
                    info.CellData = Operation.ActualRows;
                    break;
                case "EstRows":
                    info.CellData = Operation.EstimateRows;
                    break;
                case "ActualExecutions":
                    info.CellData = Operation.RunTimeInformation == null
                        ? 0UL
                        : Operation.RunTimeInformation[0].ActualExecutions;
                    break;
                case "EstExecutions":
                    info.CellData = Operation.EstimatedExecutions;
                    break;
                case "EstCPUCost":
                    info.CellData = EstCPUCostValue;
                    break;
                case "EstIOCost":
                    info.CellData = EstIOCostValue;
                    break;
                case "ActualDataSize":
                    info.CellData = ActualDatafowSize;
                    break;
                case "EstDataSize":
                    info.CellData = EstDataSize;
                    break;
                case "Parallel":
                    info.CellData = Operation.Parallel;
                    break;
                case "Ordered":
                    var indexScan = Operation.Item as IndexScanType;
                    info.CellData = indexScan != null && indexScan.Ordered;
                    break;
                case "ActualRebinds":
                    info.CellData = Operation.ActualRebinds;
                    break;
                case "EstRebinds":
                    info.CellData = Operation.EstimateRebinds;
                    break;
                case "ActualRewinds":
                    info.CellData = Operation.ActualRewinds;
                    break;
                case "EstRewinds":
                    info.CellData = Operation.EstimateRewinds;
                    break;
                case "Partitioned":
                    info.CellData = Operation.Partitioned;
                    break;
                case "EstTotalCost":
                    info.CellData = EstOperatorCostValue;
                    break;
                case "EstSubtreeCost":
                    info.CellData = EstSubtreeCostValue;
                    break;
            }
        }

        public override void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            throw new NotSupportedException();
        }

        #region Private methods

        /// <summary>
        /// The operator's Item may expose a RelOp property holding either one operator or an array
        /// of them. Each child receives this row's total, so every row under one root divides by
        /// the same figure. A missing Item, a missing RelOp property or a null single value give
        /// null; a RelOp property of any other type throws.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var item = Operation.Item;
            if (item == null)
            {
                // The Item property may be null.
                return null;
            }

            var pi = item.GetType().GetProperty("RelOp");
            if (pi == null)
            {
                return null;
            }

            if (pi.PropertyType == typeof(RelOpType))
            {
                var value = pi.GetValue(item, null);
                if (value == null)
                {
                    return null;
                }

                return new List<AbstractCellTreeListData>(new[] { ViewModelFactory.Create(value.GetType(), value, totalSubtreeCost) });
            }

            if (pi.PropertyType == typeof(RelOpType[]))
            {
                var relationalOperationArr = (RelOpType[])pi.GetValue(item, null);
                var childNodes = new List<AbstractCellTreeListData>();
                for (var i = 0; i < relationalOperationArr.Length; i++)
                {
                    childNodes.Add(ViewModelFactory.Create(relationalOperationArr[i].GetType(), relationalOperationArr[i], totalSubtreeCost));
                }

                return childNodes;
            }

            throw new InvalidOperationException();
        }

        // Bookmark Lookup & Local Bookmark Lookup
        private int GetImageIndex()
        {
            // Order of precedence: a clustered index seek used as a lookup, then a column-store
            // index scan, then a field of ImageConstsProfiler named exactly like the physical
            // operator name, then the default index.
            if (Operation.PhysicalOp == PhysicalOpType.ClusteredIndexSeek
                && ((IndexScanType)Operation.Item).LookupSpecified
                && ((IndexScanType)Operation.Item).Lookup)
            {
                return 4567;
            }

            // Column store index scan
            var indexScan = Operation.Item as IndexScanType;
            if (indexScan != null && indexScan.StorageSpecified && indexScan.Storage == StorageType.ColumnStore)
            {
                return 4510;
            }

            // GetField finds only a public field whose name equals statementValue. GetValue(null)
            // needs that field to be static, and the cast needs an int.
            var field = typeof(ImageConstsProfiler).GetField(statementValue);
            if (field != null)
            {
                return (int)field.GetValue(null);
            }

            return 2109;
        }

        private ObjectType[] GetObjects()
        {
            // Accepts either an array or a single object. A single non-null object is wrapped in a
            // one-element array so callers can index the first entry. A null Item, a missing or
            // unreadable property, or a null value give null.
            var pi = Operation.Item?.GetType().GetProperty("Object");
            if (pi == null || !pi.CanRead)
            {
                return null;
            }

            if (pi.PropertyType == typeof(ObjectType[]))
            {
                return (ObjectType[])pi.GetValue(Operation.Item, null);
            }

            var obj = (ObjectType)pi.GetValue(Operation.Item, null);
            if (obj == null)
            {
                return null;
            }

            return new[] { obj };
        }

        private void UpdateValues()
        {
            estimatedExecutions = Operation.EstimatedExecutions;
            try
            {
                // Convert.ToUInt64 rounds, e.g. 2.5 rows × 3 executions = 7.5 becomes 8. A product
                // outside the ulong range is replaced by ulong.MaxValue.
                estimatedRows = Convert.ToUInt64(Operation.EstimateRows * Operation.EstimatedExecutions);
            }
            catch (OverflowException)
            {
                estimatedRows = ulong.MaxValue;
            }
            estimatedCPUCostValue = Operation.EstimateCPU;
            estimatedIOCostValue = Operation.EstimateIO;
        }

        private void UpdatePercentValues()
        {
            // Runs first because both the operator percentage and the text written back depend on
            // the operator's own cost.
            this.UpdateOperatorCostValue();

            this.estimatedPercentCPUCostValue = this.estimatedCPUCostValue / this.totalCPUCostValue;
            this.estimatedPercentIOCostValue = this.estimatedIOCostValue / this.totalIOCostValue;
            this.estimatedPercentOperatorCostValue = this.estimatedOperatorCostValue / this.totalSubtreeCost;

            // Writes the result back onto the plan model as text with at least one decimal digit.
            // For example, own cost 0.2 with share 0.1 gives "0.2 (10.0%)" under en-US formatting.
            Operation.EstimatedOperatorCost =
                $"{this.estimatedOperatorCostValue.ToString("###0.0##############")} ({this.estimatedPercentOperatorCostValue:P1})";
        }

        private void UpdateOperatorCostValue()
        {
            // Own cost is the subtree cost minus each child row's EstTotalCostValue, clamped at 0.
            // For example, 1.0 minus children of 0.3 and 0.5 gives 0.2. A leaf keeps its full
            // subtree cost.
            this.estimatedOperatorCostValue = Operation.EstimatedTotalSubtreeCost;

            var childs = GetChildren();
            if (childs != null && childs.Count > 0)
            {
                childs.ForEach((m) => { this.estimatedOperatorCostValue -= m.EstTotalCostValue; });
                if (this.estimatedOperatorCostValue < 0)
                {
                    this.estimatedOperatorCostValue = 0;
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Divisor for EstSubtreeCostValue and for the operator percentage; passed unchanged to
        /// each child row.
        /// </summary>
        private double totalSubtreeCost;

        /// <summary>
        /// Plan-wide totals, 0 until UpdateTotalValues is called.
        /// </summary>
        private double totalCPUCostValue;
        private double totalIOCostValue;

        private double estimatedCPUCostValue;
        private double estimatedIOCostValue;

        private double estimatedExecutions;
        private double estimatedOperatorCostValue;
        private ulong estimatedRows;

        private string statementValue;

        /// <summary>
        /// Fractions (0.1 means 10%), set only by UpdatePercentValues.
        /// </summary>
        private double estimatedPercentCPUCostValue;
        private double estimatedPercentIOCostValue;
        private double estimatedPercentOperatorCostValue;

        #endregion
    }
}
