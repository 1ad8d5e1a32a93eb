namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Text;
    using System.Xml.Serialization;

    using Devart.SytaTor.Utils;
    using Devart.SytaTor.SqlServer.Profiler.UI;

    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [HideProperty("PhysicalOp")]
    [PropertyEditor("AvgRowSize", typeof(AvgRowSizeInByteValueEditor))]
    [HideProperty("LogicalOp")]
    public class RelOpType
    {
        private ColumnReferenceType[] outputListField;

        private WarningsType warningsField;

        private MemoryFractionsType memoryFractionsField;

        private RunTimeInformationTypeRunTimeCountersPerThread[] runTimeInformationField;

        private RunTimePartitionSummaryType runTimePartitionSummaryField;

        private InternalInfoType internalInfoField;

        private RelOpBaseType itemField;

        private ItemChoiceType itemElementNameField;

        private double avgRowSizeField;

        private double estimateCPUField;

        private double estimateIOField;

        private double estimateRebindsField;

        private double estimateRewindsField;

        private System.Nullable<double> executionProgressField;

        private ExecutionModeType estimatedExecutionModeField;

        private bool estimatedExecutionModeFieldSpecified;

        private bool groupExecutedField;

        private bool groupExecutedFieldSpecified;

        private double estimateRowsField;

        private double estimateRowsWithoutRowGoalField;

        private bool estimateRowsWithoutRowGoalFieldSpecified;

        private double estimatedRowsReadField;

        private bool estimatedRowsReadFieldSpecified;

        private LogicalOpType logicalOpField;

        private int nodeIdField;

        private bool nodeIdFieldSpecified;

        private bool parallelField;

        private bool remoteDataAccessField;

        private bool remoteDataAccessFieldSpecified;

        private bool partitionedField;

        private bool partitionedFieldSpecified;

        private PhysicalOpType physicalOpField;

        private bool isAdaptiveField;

        private bool isAdaptiveFieldSpecified;

        private double adaptiveThresholdRowsField;

        private bool adaptiveThresholdRowsFieldSpecified;

        private double estimatedTotalSubtreeCostField;

        private double tableCardinalityField;

        private bool tableCardinalityFieldSpecified;

        private ulong statsCollectionIdField;

        private bool statsCollectionIdFieldSpecified;

        private PhysicalOpType estimatedJoinTypeField;

        private bool estimatedJoinTypeFieldSpecified;

        private string hyperScaleOptimizedQueryProcessingField;

        private string hyperScaleOptimizedQueryProcessingUnusedReasonField;

        private double pDWAccumulativeCostField;

        private bool pDWAccumulativeCostFieldSpecified;

        private System.Nullable<TimeSpan> activeTimeField;

        [XmlArrayItemAttribute("ColumnReference", IsNullable = false)]
        public ColumnReferenceType[] OutputList
        {
            get
            {
                return this.outputListField;
            }
            set
            {
                this.outputListField = value;
            }
        }

        public WarningsType Warnings
        {
            get
            {
                return this.warningsField;
            }
            set
            {
                this.warningsField = value;
            }
        }

        public MemoryFractionsType MemoryFractions
        {
            get
            {
                return this.memoryFractionsField;
            }
            set
            {
                this.memoryFractionsField = value;
            }
        }

        [XmlArrayItemAttribute("RunTimeCountersPerThread", IsNullable = false)]
        public RunTimeInformationTypeRunTimeCountersPerThread[] RunTimeInformation
        {
            get
            {
                return this.runTimeInformationField;
            }
            set
            {
                this.runTimeInformationField = value;
            }
        }

        public RunTimePartitionSummaryType RunTimePartitionSummary
        {
            get
            {
                return this.runTimePartitionSummaryField;
            }
            set
            {
                this.runTimePartitionSummaryField = value;
            }
        }

        public InternalInfoType InternalInfo
        {
            get
            {
                return this.internalInfoField;
            }
            set
            {
                this.internalInfoField = value;
            }
        }

        [XmlElement("Split", typeof(SplitType))]
        [XmlElement("InsertedScan", typeof(RowsetType))]
        [XmlElement("Filter", typeof(FilterType))]
        [XmlElement("Put", typeof(PutType))]
        [XmlElement("RemoteFetch", typeof(RemoteFetchType))]
        [XmlElement("GbAgg", typeof(GbAggType))]
        [XmlElement("GbApply", typeof(GbApplyType))]
        [XmlElement("ForeignKeyReferencesCheck", typeof(ForeignKeyReferencesCheckType))]
        [XmlElement("Insert", typeof(DMLOpType))]
        [XmlElement("RemoteRange", typeof(RemoteRangeType))]
        [XmlElement("ParameterTableScan", typeof(RelOpBaseType))]
        [XmlElement("Parallelism", typeof(ParallelismType))]
        [XmlElement("Project", typeof(ProjectType))]
        [XmlElement("PrintDataflow", typeof(RelOpBaseType))]
        [XmlElement("ExternalSelect", typeof(ExternalSelectType))]
        [XmlElement("Join", typeof(JoinType))]
        [XmlElement("NestedLoops", typeof(NestedLoopsType))]
        [XmlElement("Extension", typeof(UDXType))]
        [XmlElement("TableScan", typeof(TableScanType))]
        [XmlElement("TableValuedFunction", typeof(TableValuedFunctionType))]
        [XmlElement("Update", typeof(UpdateType))]
        [XmlElement("RemoteQuery", typeof(RemoteQueryType))]
        [XmlElement("Union", typeof(ConcatType))]
        [XmlElement("UnionAll", typeof(ConcatType))]
        [XmlElement("Top", typeof(TopType))]
        [XmlElement("TopSort", typeof(TopSortType))]
        [XmlElement("WindowAggregate", typeof(WindowAggregateType))]
        [XmlElement("Get", typeof(GetType))]
        [XmlElement("Hash", typeof(HashType))]
        [XmlElement("IndexScan", typeof(IndexScanType))]
        [XmlElement("Generic", typeof(GenericType))]
        [XmlElement("XcsScan", typeof(XcsScanType))]
        [XmlElement("WindowSpool", typeof(WindowType))]
        [XmlElement("RemoteModify", typeof(RemoteModifyType))]
        [XmlElement("ComputeScalar", typeof(ComputeScalarType))]
        [XmlElement("MergeInterval", typeof(SimpleIteratorOneChildType))]
        [XmlElement("SequenceProject", typeof(ComputeScalarType))]
        [XmlElement("Concat", typeof(ConcatType))]
        [XmlElement("ConstTableGet", typeof(GetType))]
        [XmlElement("StreamAggregate", typeof(StreamAggregateType))]
        [XmlElement("Sequence", typeof(SequenceType))]
        [XmlElement("SimpleUpdate", typeof(SimpleUpdateType))]
        [XmlElement("Assert", typeof(FilterType))]
        [XmlElement("Apply", typeof(JoinType))]
        [XmlElement("AdaptiveJoin", typeof(AdaptiveJoinType))]
        [XmlElement("BatchHashTableBuild", typeof(BatchHashTableBuildType))]
        [XmlElement("Sort", typeof(SortType))]
        [XmlElement("Collapse", typeof(CollapseType))]
        [XmlElement("Bitmap", typeof(BitmapType))]
        [XmlElement("ConstantScan", typeof(ConstantScanType))]
        [XmlElement("RemoteScan", typeof(RemoteType))]
        [XmlElement("Move", typeof(MoveType))]
        [XmlElement("ScalarInsert", typeof(ScalarInsertType))]
        [XmlElement("RowCountSpool", typeof(SpoolType))]
        [XmlElement("Merge", typeof(MergeType))]
        [XmlElement("OnlineIndex", typeof(CreateIndexType))]
        [XmlElement("Switch", typeof(SwitchType))]
        [XmlElement("LogRowScan", typeof(RelOpBaseType))]
        [XmlElement("LocalCube", typeof(LocalCubeType))]
        [XmlElement("Segment", typeof(SegmentType))]
        [XmlElement("Spool", typeof(SpoolType))]
        [XmlElement("CreateIndex", typeof(CreateIndexType))]
        [XmlElement("Delete", typeof(DMLOpType))]
        [XmlElement("ExtExtractScan", typeof(RemoteType))]
        [XmlElement("DeletedScan", typeof(RowsetType))]
        [XmlChoiceIdentifier("ItemElementName")]
        public RelOpBaseType Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlIgnore()]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        [XmlAttribute]
        public double AvgRowSize
        {
            get
            {
                return this.avgRowSizeField;
            }
            set
            {
                this.avgRowSizeField = value;
            }
        }

        [XmlAttribute()]
        public double EstimateCPU
        {
            get
            {
                return this.estimateCPUField;
            }
            set
            {
                this.estimateCPUField = value;
            }
        }

        [XmlAttribute()]
        public double EstimateIO
        {
            get
            {
                return this.estimateIOField;
            }
            set
            {
                this.estimateIOField = value;
            }
        }

        [XmlAttribute()]
        public double EstimateRebinds
        {
            get
            {
                return this.estimateRebindsField;
            }
            set
            {
                this.estimateRebindsField = value;
            }
        }

        [XmlAttribute()]
        public double EstimateRewinds
        {
            get
            {
                return this.estimateRewindsField;
            }
            set
            {
                this.estimateRewindsField = value;
            }
        }

        [XmlAttribute()]
        public ExecutionModeType EstimatedExecutionMode
        {
            get
            {
                return this.estimatedExecutionModeField;
            }
            set
            {
                this.estimatedExecutionModeField = value;
            }
        }

        [XmlIgnore()]
        public bool EstimatedExecutionModeSpecified
        {
            get
            {
                return this.estimatedExecutionModeFieldSpecified;
            }
            set
            {
                this.estimatedExecutionModeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool GroupExecuted
        {
            get
            {
                return this.groupExecutedField;
            }
            set
            {
                this.groupExecutedField = value;
            }
        }

        [XmlIgnore()]
        public bool GroupExecutedSpecified
        {
            get
            {
                return this.groupExecutedFieldSpecified;
            }
            set
            {
                this.groupExecutedFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double EstimateRows
        {
            get
            {
                return this.estimateRowsField;
            }
            set
            {
                this.estimateRowsField = value;
            }
        }

        [XmlAttribute()]
        public double EstimateRowsWithoutRowGoal
        {
            get
            {
                return this.estimateRowsWithoutRowGoalField;
            }
            set
            {
                this.estimateRowsWithoutRowGoalField = value;
            }
        }

        [XmlIgnore()]
        public bool EstimateRowsWithoutRowGoalSpecified
        {
            get
            {
                return this.estimateRowsWithoutRowGoalFieldSpecified;
            }
            set
            {
                this.estimateRowsWithoutRowGoalFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double EstimatedRowsRead
        {
            get
            {
                return this.estimatedRowsReadField;
            }
            set
            {
                this.estimatedRowsReadField = value;
            }
        }

        [XmlIgnore()]
        public bool EstimatedRowsReadSpecified
        {
            get
            {
                return this.estimatedRowsReadFieldSpecified;
            }
            set
            {
                this.estimatedRowsReadFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public LogicalOpType LogicalOp
        {
            get
            {
                return this.logicalOpField;
            }
            set
            {
                this.logicalOpField = value;
            }
        }

        [XmlAttribute()]
        public int NodeId
        {
            get
            {
                return this.nodeIdField;
            }
            set
            {
                this.nodeIdField = value;
            }
        }

        [XmlIgnore()]
        public bool NodeIdSpecified
        {
            get
            {
                return this.nodeIdFieldSpecified;
            }
            set
            {
                this.nodeIdFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool Parallel
        {
            get
            {
                return this.parallelField;
            }
            set
            {
                this.parallelField = value;
            }
        }

        [XmlAttribute()]
        public bool RemoteDataAccess
        {
            get
            {
                return this.remoteDataAccessField;
            }
            set
            {
                this.remoteDataAccessField = value;
            }
        }

        [XmlIgnore()]
        public bool RemoteDataAccessSpecified
        {
            get
            {
                return this.remoteDataAccessFieldSpecified;
            }
            set
            {
                this.remoteDataAccessFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public bool Partitioned
        {
            get
            {
                return this.partitionedField;
            }
            set
            {
                this.partitionedField = value;
            }
        }

        [XmlIgnore()]
        public bool PartitionedSpecified
        {
            get
            {
                return this.partitionedFieldSpecified;
            }
            set
            {
                this.partitionedFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public PhysicalOpType PhysicalOp
        {
            get
            {
                return this.physicalOpField;
            }
            set
            {
                this.physicalOpField = value;
            }
        }

        [XmlAttribute()]
        public bool IsAdaptive
        {
            get
            {
                return this.isAdaptiveField;
            }
            set
            {
                this.isAdaptiveField = value;
            }
        }

        [XmlIgnore()]
        public bool IsAdaptiveSpecified
        {
            get
            {
                return this.isAdaptiveFieldSpecified;
            }
            set
            {
                this.isAdaptiveFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double AdaptiveThresholdRows
        {
            get
            {
                return this.adaptiveThresholdRowsField;
            }
            set
            {
                this.adaptiveThresholdRowsField = value;
            }
        }

        [XmlIgnore()]
        public bool AdaptiveThresholdRowsSpecified
        {
            get
            {
                return this.adaptiveThresholdRowsFieldSpecified;
            }
            set
            {
                this.adaptiveThresholdRowsFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double EstimatedTotalSubtreeCost
        {
            get
            {
                return this.estimatedTotalSubtreeCostField;
            }
            set
            {
                this.estimatedTotalSubtreeCostField = value;
            }
        }

        [XmlAttribute()]
        public double TableCardinality
        {
            get
            {
                return this.tableCardinalityField;
            }
            set
            {
                this.tableCardinalityField = value;
            }
        }

        [XmlIgnore()]
        public bool TableCardinalitySpecified
        {
            get
            {
                return this.tableCardinalityFieldSpecified;
            }
            set
            {
                this.tableCardinalityFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public ulong StatsCollectionId
        {
            get
            {
                return this.statsCollectionIdField;
            }
            set
            {
                this.statsCollectionIdField = value;
            }
        }

        [XmlIgnore()]
        public bool StatsCollectionIdSpecified
        {
            get
            {
                return this.statsCollectionIdFieldSpecified;
            }
            set
            {
                this.statsCollectionIdFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public PhysicalOpType EstimatedJoinType
        {
            get
            {
                return this.estimatedJoinTypeField;
            }
            set
            {
                this.estimatedJoinTypeField = value;
            }
        }

        [XmlIgnore()]
        public bool EstimatedJoinTypeSpecified
        {
            get
            {
                return this.estimatedJoinTypeFieldSpecified;
            }
            set
            {
                this.estimatedJoinTypeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string HyperScaleOptimizedQueryProcessing
        {
            get
            {
                return this.hyperScaleOptimizedQueryProcessingField;
            }
            set
            {
                this.hyperScaleOptimizedQueryProcessingField = value;
            }
        }

        [XmlAttribute()]
        public string HyperScaleOptimizedQueryProcessingUnusedReason
        {
            get
            {
                return this.hyperScaleOptimizedQueryProcessingUnusedReasonField;
            }
            set
            {
                this.hyperScaleOptimizedQueryProcessingUnusedReasonField = value;
            }
        }

        [XmlAttribute()]
        public double PDWAccumulativeCost
        {
            get
            {
                return this.pDWAccumulativeCostField;
            }
            set
            {
                this.pDWAccumulativeCostField = value;
            }
        }

        [XmlIgnore()]
        public bool PDWAccumulativeCostSpecified
        {
            get
            {
                return this.pDWAccumulativeCostFieldSpecified;
            }
            set
            {
                this.pDWAccumulativeCostFieldSpecified = value;
            }
        }

        [XmlElement("Progress")]
        public System.Nullable<double> ExecutionProgress
        {
            get
            {
                return this.executionProgressField;
            }
            set
            {
                this.executionProgressField = value;
            }
        }
        [XmlAttribute("ActiveTime")]
        public string ActiveTimeString
        {
            get
            {
                if (activeTimeField.HasValue)
                {
                    return activeTimeField.Value.ToString("c");
                }

                return null;
            }
            set
            {
                TimeSpan val;
                if (TimeSpan.TryParse(value, out val))
                {
                    activeTimeField = val;
                }
            }
        }
        [XmlIgnore]
        public System.Nullable<TimeSpan> ActiveTime
        {
            get { return this.activeTimeField; }
            set { this.activeTimeField = value; }
        }
        public ulong ActualRows
        {
            get
            {
                if (!this.ActualRowsSpecified)
                {
                    return 0;
                }

                ulong result = 0;
                for (int i = 0; i < this.RunTimeInformation.Length; i++)
                {
                    result += this.RunTimeInformation[i].ActualRows;
                }

                return result;
            }
        }

        public ulong ActualRebinds
        {
            get
            {
                if (!this.ActualRebindsSpecified)
                {
                    return 0;
                }

                ulong result = 0;
                for (int i = 0; i < this.RunTimeInformation.Length; i++)
                {
                    result += this.RunTimeInformation[i].ActualRebinds;
                }

                return result;
            }
        }

        public ulong ActualRewinds
        {
            get
            {
                if (!this.ActualRewindsSpecified)
                {
                    return 0;
                }

                ulong result = 0;
                for (int i = 0; i < this.RunTimeInformation.Length; i++)
                {
                    result += this.RunTimeInformation[i].ActualRewinds;
                }

                return result;
            }
        }

        [XmlAttribute("LogicalOp")]
        public string LogicalOperation
        {
            get
            {
                return string.IsNullOrEmpty(Item.CustomName) ? StringUtils.SplitWordBySpace(LogicalOp.ToString()) : StringUtils.SplitWordBySpace(Item.CustomName);
            }
        }

        [XmlAttribute("PhysicalOp")]
        public string PhysicalOperation
        {
            get
            {
                return string.IsNullOrEmpty(Item.CustomName) ? StringUtils.SplitWordBySpace(PhysicalOp.ToString()) : StringUtils.SplitWordBySpace(Item.CustomName);
            }
        }

        [XmlIgnore]
        public ulong ActualExecutions
        {
            get
            {
                if (!this.ActualExecutionsSpecified)
                {
                    return 0;
                }

                ulong result = 0;
                for (int i = 0; i < this.RunTimeInformation.Length; i++)
                {
                    result += this.RunTimeInformation[i].ActualExecutions;
                }

                return result;
            }
        }

        [XmlIgnore]
        public bool ActualExecutionsSpecified
        {
            get
            {
                return this.ActualRowsSpecified;
            }
        }

        [XmlIgnore]
        public System.Nullable<ulong> ActualRowsRead
        {
            get
            {
                if (RunTimeInformation == null || RunTimeInformation.Length == 0)
                {
                    return null;
                }

                ulong result = 0;
                bool allSpecified = false;
                foreach (var runTimer in RunTimeInformation)
                {
                    if (runTimer.ActualRowsReadSpecified)
                    {
                        result += runTimer.ActualRowsRead;
                        allSpecified = true;
                    }
                }

                if (allSpecified)
                {

                    return result;
                }
                
                return null;
            }
        }

        [XmlIgnore]
        public string PhysicalOpName
        {
            get
            {
                return string.IsNullOrEmpty(Item.CustomName) ? PhysicalOp.ToString() : Item.CustomName;
            }
        }

        [XmlIgnore]
        public bool ActualRowsSpecified
        {
            get
            {
                return RunTimeInformation != null && this.RunTimeInformation.Length != 0;
            }
        }

        [XmlIgnore]
        public bool ActualRebindsSpecified
        {
            get
            {
                return this.ActualRowsSpecified;
            }
        }

        [XmlIgnore]
        public bool ActualRewindsSpecified
        {
            get
            {
                return this.ActualRowsSpecified;
            }
        }

        [XmlIgnore]
        [Browsable(true)]
        public double EstimatedExecutions
        {
            get { return Math.Round(EstimateRewinds + EstimateRebinds + 1); }
        }

        [XmlIgnore()]
        [Browsable(true)]
        public string EstimatedOperatorCost { get; internal set; }

        internal DataSize AvgRowSizeInUnitByte
        {
            get { return ProfilerUtils.ToDataSize(this.AvgRowSize); }
        }

        internal string[] OutputLists
        {
            get
            {
                if (OutputList == null || OutputList.Length == 0)
                {
                    return new string[]{};
                }

                var state = OperationsUtils.GetManyObjectsState(OutputList);

                var rowsetType = Item as RowsetType;
                if (rowsetType == null)
                {
                    state = ManyObjectsState.HasManyDatabases;
                }
                else
                {
                    if (rowsetType.Tables == null || rowsetType.Tables.Length == 0)
                    {
                        state = ManyObjectsState.HasManyTables;
                    }

                    if (rowsetType.Objects == null || rowsetType.Objects.Length == 0)
                    {
                        state = ManyObjectsState.HasManyDatabases;
                    }
                }

                var outputs = new string[OutputList.Length];
                var builder = new StringBuilder();
                for (var i = 0; i < OutputList.Length; i++)
                {
                    var column = OutputList[i];
                    if ((state & ManyObjectsState.HasManyDatabases) == ManyObjectsState.HasManyDatabases &&
                        !string.IsNullOrEmpty(column.Database))
                    {
                        builder.Append(column.Database).Append('.');
                    }

                    if ((state & ManyObjectsState.hasManySchemas) == ManyObjectsState.hasManySchemas &&
                        !string.IsNullOrEmpty(column.Schema))
                    {
                        builder.Append(column.Schema).Append('.');
                    }

                    if ((state & ManyObjectsState.HasManyTables) == ManyObjectsState.HasManyTables &&
                        !string.IsNullOrEmpty(column.Table))
                    {
                        builder.Append(column.Table).Append('.');
                    }

                    builder.Append(column.Column);

                    outputs[i] = builder.ToString();
                    builder.Length = 0;
                }

                return outputs;
            }
        }
    }
}
