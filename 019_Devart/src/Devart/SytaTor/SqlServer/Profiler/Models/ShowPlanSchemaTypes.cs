using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// A simple statement: its query plan, the user-defined functions it calls and the stored procedure it runs.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtSimpleType : BaseStmtInfoType
	{
		[XmlArrayItem("ParameterSensitivePredicate", IsNullable=false)]
		public ParameterSensitivePredicateType[] Dispatcher { get; set; }

		public QueryPlanType QueryPlan { get; set; }

		[XmlElement("UDF")]
		public FunctionType[] UDF { get; set; }

		public FunctionType StoredProc { get; set; }

		internal override void Accept(IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}
	}

	/// <summary>
	/// A USE statement.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtUseDbType : BaseStmtInfoType
	{
		[XmlAttribute]
		public string Database { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtCondTypeCondition
	{
		public QueryPlanType QueryPlan { get; set; }

		[XmlElement("UDF")]
		public FunctionType[] UDF { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtCondTypeThen
	{
		public StmtBlockType Statements { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtCondTypeElse
	{
		public StmtBlockType Statements { get; set; }
	}

	/// <summary>
	/// A user-defined function or stored procedure and the statements of its body.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class FunctionType
	{
		public StmtBlockType Statements { get; set; }

		[XmlAttribute]
		public string ProcName { get; set; }

		[XmlAttribute]
		public bool IsNativelyCompiled { get; set; }
		
		[XmlIgnore]
		public bool IsNativelyCompiledSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class CursorPlanType
	{
		[XmlElement("Operation")]
		public CursorPlanTypeOperation[] Operation { get; set; }

		[XmlAttribute]
		public string CursorName { get; set; }

		[XmlAttribute]
		public CursorType CursorActualType { get; set; }
		
		[XmlIgnore]
		public bool CursorActualTypeSpecified { get; set; }

		[XmlAttribute]
		public CursorType CursorRequestedType { get; set; }
		
		[XmlIgnore]
		public bool CursorRequestedTypeSpecified { get; set; }

		[XmlAttribute]
		public string CursorConcurrency { get; set; }

		[XmlAttribute]
		public bool ForwardOnly { get; set; }
		
		[XmlIgnore]
		public bool ForwardOnlySpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum CursorType
	{
		Dynamic,

		FastForward,

		Keyset,

		SnapShot
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum CursorPlanTypeOperationOperationType
	{
		FetchQuery,

		PopulateQuery,

		RefreshQuery
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ReceivePlanTypeOperation
	{
		public QueryPlanType QueryPlan { get; set; }

		[XmlAttribute]
		public ReceivePlanTypeOperationOperationType OperationType { get; set; }
		
		[XmlIgnore]
		public bool OperationTypeSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ReceivePlanTypeOperationOperationType
	{
		ReceivePlanSelect,

		ReceivePlanUpdate
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum BaseStmtInfoTypeStatementOptmEarlyAbortReason
	{
		TimeOut,

		MemoryLimitExceeded,

		GoodEnoughPlanFound
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SetOptionsType
	{
		[XmlAttribute]
		public bool ANSI_NULLS { get; set; }
		
		[XmlIgnore]
		public bool ANSI_NULLSSpecified { get; set; }

		[XmlAttribute]
		public bool ANSI_PADDING { get; set; }
		
		[XmlIgnore]
		public bool ANSI_PADDINGSpecified { get; set; }

		[XmlAttribute]
		public bool ANSI_WARNINGS { get; set; }
		
		[XmlIgnore]
		public bool ANSI_WARNINGSSpecified { get; set; }

		[XmlAttribute]
		public bool ARITHABORT { get; set; }
		
		[XmlIgnore]
		public bool ARITHABORTSpecified { get; set; }

		[XmlAttribute]
		public bool CONCAT_NULL_YIELDS_NULL { get; set; }
		
		[XmlIgnore]
		public bool CONCAT_NULL_YIELDS_NULLSpecified { get; set; }

		[XmlAttribute]
		public bool NUMERIC_ROUNDABORT { get; set; }
		
		[XmlIgnore]
		public bool NUMERIC_ROUNDABORTSpecified { get; set; }

		[XmlAttribute]
		public bool QUOTED_IDENTIFIER { get; set; }
		
		[XmlIgnore]
		public bool QUOTED_IDENTIFIERSpecified { get; set; }
	}

	/// <summary>
	/// The plan of a statement: its root operator (RelOp), missing indexes, warnings and compilation figures.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class QueryPlanType
	{
		public InternalInfoType InternalInfo { get; set; }

		[XmlArrayItem("MissingIndexGroup", IsNullable=false)]
		public MissingIndexGroupType[] MissingIndexes { get; set; }

		public UnmatchedIndexesType UnmatchedIndexes { get; set; }

		public WarningsType Warnings { get; set; }

		public RelOpType RelOp { get; set; }

		[XmlArrayItem("ColumnReference", IsNullable=false)]
		public ColumnReferenceType[] ParameterList { get; set; }

		[XmlAttribute]
		public int DegreeOfParallelism { get; set; }
		
		[XmlIgnore]
		public bool DegreeOfParallelismSpecified { get; set; }

		[XmlAttribute]
		public ulong MemoryGrant { get; set; }
		
		[XmlIgnore]
		public bool MemoryGrantSpecified { get; set; }

		[XmlAttribute]
		public ulong CachedPlanSize { get; set; }
		
		[XmlIgnore]
		public bool CachedPlanSizeSpecified { get; set; }

		[XmlAttribute]
		public ulong CompileTime { get; set; }
		
		[XmlIgnore]
		public bool CompileTimeSpecified { get; set; }

		[XmlAttribute]
		public ulong CompileCPU { get; set; }
		
		[XmlIgnore]
		public bool CompileCPUSpecified { get; set; }

		[XmlAttribute]
		public ulong CompileMemory { get; set; }
		
		[XmlIgnore]
		public bool CompileMemorySpecified { get; set; }

		[XmlAttribute]
		public string NonParallelPlanReason { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ColumnReferenceType : IObjectType
	{
		public ScalarType ScalarOperator { get; set; }

		public InternalInfoType InternalInfo { get; set; }

		[XmlAttribute]
		public string Server { get; set; }

		[XmlAttribute]
		public string Database { get; set; }

		[XmlAttribute]
		public string Schema { get; set; }

		[XmlAttribute]
		public string Table { get; set; }

		[XmlAttribute]
		public string Alias { get; set; }

		[XmlAttribute]
		public string Column { get; set; }

		[XmlAttribute]
		public bool ComputedColumn { get; set; }
		
		[XmlIgnore]
		public bool ComputedColumnSpecified { get; set; }

		[XmlAttribute]
		public string ParameterDataType { get; set; }

		[XmlAttribute]
		public string ParameterCompiledValue { get; set; }

		[XmlAttribute]
		public string ParameterRuntimeValue { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ColumnType
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public int ColumnId { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MissingIndexType
	{
		[XmlElement("ColumnGroup")]
		public ColumnGroupType[] ColumnGroup { get; set; }

		[XmlAttribute]
		public string Database { get; set; }

		[XmlAttribute]
		public string Schema { get; set; }

		[XmlAttribute]
		public string Table { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class InternalInfoType
	{
		[XmlAnyElement]
		public System.Xml.XmlElement[] Any { get; set; }

		[XmlAnyAttribute]
		public System.Xml.XmlAttribute[] AnyAttr { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MemoryFractionsType
	{
		[XmlAttribute]
		public double Input { get; set; }

		[XmlAttribute]
		public double Output { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class RunTimeInformationTypeRunTimeCountersPerThread
	{
		[XmlAttribute]
		public int Thread { get; set; }

		[XmlAttribute]
		public int BrickId { get; set; }
		
		[XmlIgnore]
		public bool BrickIdSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualRebinds { get; set; }
		
		[XmlIgnore]
		public bool ActualRebindsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualRewinds { get; set; }
		
		[XmlIgnore]
		public bool ActualRewindsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualRows { get; set; }

		[XmlAttribute]
		public ulong RowRequalifications { get; set; }
		
		[XmlIgnore]
		public bool RowRequalificationsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualRowsRead { get; set; }
		
		[XmlIgnore]
		public bool ActualRowsReadSpecified { get; set; }

		[XmlAttribute]
		public ulong Batches { get; set; }
		
		[XmlIgnore]
		public bool BatchesSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualEndOfScans { get; set; }

		[XmlAttribute]
		public ulong ActualExecutions { get; set; }

		[XmlAttribute]
		public ExecutionModeType ActualExecutionMode { get; set; }
		
		[XmlIgnore]
		public bool ActualExecutionModeSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualElapsedms { get; set; }
		
		[XmlIgnore]
		public bool ActualElapsedmsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualCPUms { get; set; }
		
		[XmlIgnore]
		public bool ActualCPUmsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualScans { get; set; }
		
		[XmlIgnore]
		public bool ActualScansSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLogicalReads { get; set; }
		
		[XmlIgnore]
		public bool ActualLogicalReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualPhysicalReads { get; set; }
		
		[XmlIgnore]
		public bool ActualPhysicalReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualPageServerReads { get; set; }
		
		[XmlIgnore]
		public bool ActualPageServerReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualReadAheads { get; set; }
		
		[XmlIgnore]
		public bool ActualReadAheadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualPageServerReadAheads { get; set; }
		
		[XmlIgnore]
		public bool ActualPageServerReadAheadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLobLogicalReads { get; set; }
		
		[XmlIgnore]
		public bool ActualLobLogicalReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLobPhysicalReads { get; set; }
		
		[XmlIgnore]
		public bool ActualLobPhysicalReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLobPageServerReads { get; set; }
		
		[XmlIgnore]
		public bool ActualLobPageServerReadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLobReadAheads { get; set; }
		
		[XmlIgnore]
		public bool ActualLobReadAheadsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLobPageServerReadAheads { get; set; }
		
		[XmlIgnore]
		public bool ActualLobPageServerReadAheadsSpecified { get; set; }

		[XmlAttribute]
		public int SegmentReads { get; set; }
		
		[XmlIgnore]
		public bool SegmentReadsSpecified { get; set; }

		[XmlAttribute]
		public int SegmentSkips { get; set; }
		
		[XmlIgnore]
		public bool SegmentSkipsSpecified { get; set; }

		[XmlAttribute]
		public ulong ActualLocallyAggregatedRows { get; set; }
		
		[XmlIgnore]
		public bool ActualLocallyAggregatedRowsSpecified { get; set; }

		[XmlAttribute]
		public ulong InputMemoryGrant { get; set; }
		
		[XmlIgnore]
		public bool InputMemoryGrantSpecified { get; set; }

		[XmlAttribute]
		public ulong OutputMemoryGrant { get; set; }
		
		[XmlIgnore]
		public bool OutputMemoryGrantSpecified { get; set; }

		[XmlAttribute]
		public ulong UsedMemoryGrant { get; set; }
		
		[XmlIgnore]
		public bool UsedMemoryGrantSpecified { get; set; }

		[XmlAttribute]
		public bool IsInterleavedExecuted { get; set; }
		
		[XmlIgnore]
		public bool IsInterleavedExecutedSpecified { get; set; }

		[XmlAttribute]
		public PhysicalOpType ActualJoinType { get; set; }
		
		[XmlIgnore]
		public bool ActualJoinTypeSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class RunTimePartitionSummaryType
	{
		public RunTimePartitionSummaryTypePartitionsAccessed PartitionsAccessed { get; set; }
	}

	/// <summary>
	/// Base of the operator-specific part of a RelOp; a subtype that has child operators keeps them in its RelOp member (one operator or an array).
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(RowsetType))]
	[XmlInclude(typeof(IndexScanType))]
	[XmlInclude(typeof(TableScanType))]
	[XmlInclude(typeof(CreateIndexType))]
	[XmlInclude(typeof(UpdateType))]
	[XmlInclude(typeof(SimpleUpdateType))]
	[XmlInclude(typeof(ScalarInsertType))]
	[XmlInclude(typeof(XcsScanType))]
	[XmlInclude(typeof(DMLOpType))]
	[XmlInclude(typeof(RemoteType))]
	[XmlInclude(typeof(RemoteFetchType))]
	[XmlInclude(typeof(RemoteModifyType))]
	[XmlInclude(typeof(RemoteQueryType))]
	[XmlInclude(typeof(PutType))]
	[XmlInclude(typeof(RemoteRangeType))]
	[XmlInclude(typeof(SimpleIteratorOneChildType))]
	[XmlInclude(typeof(FilterType))]
	[XmlInclude(typeof(ComputeScalarType))]
	[XmlInclude(typeof(ConcatType))]
	[XmlInclude(typeof(SwitchType))]
	[XmlInclude(typeof(ConstantScanType))]
	[XmlInclude(typeof(HashType))]
	[XmlInclude(typeof(NestedLoopsType))]
	[XmlInclude(typeof(MergeType))]
	[XmlInclude(typeof(ParallelismType))]
	[XmlInclude(typeof(SortType))]
	[XmlInclude(typeof(TopSortType))]
	[XmlInclude(typeof(SpoolType))]
	[XmlInclude(typeof(StreamAggregateType))]
	[XmlInclude(typeof(TopType))]
	[XmlInclude(typeof(SegmentType))]
	[XmlInclude(typeof(SequenceType))]
	[XmlInclude(typeof(SplitType))]
	[XmlInclude(typeof(CollapseType))]
	[XmlInclude(typeof(BitmapType))]
	[XmlInclude(typeof(AdaptiveJoinType))]
	[XmlInclude(typeof(BatchHashTableBuildType))]
	[XmlInclude(typeof(GenericType))]
	[XmlInclude(typeof(GetType))]
	[XmlInclude(typeof(GbAggType))]
	[XmlInclude(typeof(GbApplyType))]
	[XmlInclude(typeof(JoinType))]
	[XmlInclude(typeof(LocalCubeType))]
	[XmlInclude(typeof(MoveType))]
	[XmlInclude(typeof(ProjectType))]
	[XmlInclude(typeof(UDXType))]
	[XmlInclude(typeof(WindowType))]
	[XmlInclude(typeof(WindowAggregateType))]
	[XmlInclude(typeof(ForeignKeyReferencesCheckType))]
	[XmlInclude(typeof(ExternalSelectType))]
	[XmlInclude(typeof(TableValuedFunctionType))]
	public class RelOpBaseType
	{
		public InternalInfoType InternalInfo { get; set; }

		/// <summary>
		/// The operator's own name, shown instead of its logical and physical operator names; null when it
		/// has none.
		/// </summary>
		[XmlIgnore]
		public virtual string CustomName
		{
			get { return null; }
		}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(IndexScanType))]
	[XmlInclude(typeof(TableScanType))]
	[XmlInclude(typeof(CreateIndexType))]
	[XmlInclude(typeof(UpdateType))]
	[XmlInclude(typeof(SimpleUpdateType))]
	[XmlInclude(typeof(ScalarInsertType))]
	[XmlInclude(typeof(XcsScanType))]
	public class RowsetType : RelOpBaseType
	{
		[XmlElement("Object")]
		public ObjectType[] Object { get; set; }

		/// <summary>
		/// The objects the operator reads or writes.
		/// </summary>
		[XmlIgnore]
		public ObjectType[] Objects
		{
			get { return Object; }
		}

		/// <summary>
		/// The objects that name a table; null when the operator names no object.
		/// </summary>
		[XmlIgnore]
		public ObjectType[] Tables
		{
			get { return Object == null ? null : Object.Where(o => !string.IsNullOrEmpty(o.Table)).ToArray(); }
		}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class IndexScanType : RowsetType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public bool Lookup { get; set; }
		
		[XmlIgnore]
		public bool LookupSpecified { get; set; }

		[XmlAttribute]
		public bool Ordered { get; set; }

		[XmlAttribute]
		public string ScanDirection { get; set; }

		[XmlAttribute]
		public bool ForcedIndex { get; set; }
		
		[XmlIgnore]
		public bool ForcedIndexSpecified { get; set; }

		[XmlAttribute]
		public bool ForceSeek { get; set; }
		
		[XmlIgnore]
		public bool ForceSeekSpecified { get; set; }

		[XmlAttribute]
		public bool ForceScan { get; set; }
		
		[XmlIgnore]
		public bool ForceScanSpecified { get; set; }

		[XmlAttribute]
		public bool NoExpandHint { get; set; }
		
		[XmlIgnore]
		public bool NoExpandHintSpecified { get; set; }

		[XmlAttribute]
		public StorageType Storage { get; set; }
		
		[XmlIgnore]
		public bool StorageSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class TableScanType : RowsetType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public bool Ordered { get; set; }

		[XmlAttribute]
		public bool ForcedIndex { get; set; }
		
		[XmlIgnore]
		public bool ForcedIndexSpecified { get; set; }

		[XmlAttribute]
		public bool ForceScan { get; set; }
		
		[XmlIgnore]
		public bool ForceScanSpecified { get; set; }

		[XmlAttribute]
		public bool NoExpandHint { get; set; }
		
		[XmlIgnore]
		public bool NoExpandHintSpecified { get; set; }

		[XmlAttribute]
		public StorageType Storage { get; set; }
		
		[XmlIgnore]
		public bool StorageSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class CreateIndexType : RowsetType
	{
		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class UpdateType : RowsetType
	{
		[XmlAttribute]
		public bool WithOrderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithOrderedPrefetchSpecified { get; set; }

		[XmlAttribute]
		public bool WithUnorderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithUnorderedPrefetchSpecified { get; set; }

		[XmlAttribute]
		public bool DMLRequestSort { get; set; }
		
		[XmlIgnore]
		public bool DMLRequestSortSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SimpleUpdateType : RowsetType
	{
		[XmlAttribute]
		public bool DMLRequestSort { get; set; }
		
		[XmlIgnore]
		public bool DMLRequestSortSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ScalarInsertType : RowsetType
	{
		[XmlAttribute]
		public bool DMLRequestSort { get; set; }
		
		[XmlIgnore]
		public bool DMLRequestSortSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class XcsScanType : RowsetType
	{
		public ScalarExpressionType Predicate { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class DMLOpType : RelOpBaseType
	{
		[XmlAttribute]
		public bool DMLRequestSort { get; set; }
		
		[XmlIgnore]
		public bool DMLRequestSortSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(RemoteFetchType))]
	[XmlInclude(typeof(RemoteModifyType))]
	[XmlInclude(typeof(RemoteQueryType))]
	[XmlInclude(typeof(RemoteRangeType))]
	[XmlInclude(typeof(PutType))]
	public class RemoteType : RelOpBaseType
	{
		[XmlAttribute]
		public string RemoteSource { get; set; }

		[XmlAttribute]
		public string RemoteObject { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class RemoteFetchType : RemoteType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class RemoteModifyType : RemoteType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(PutType))]
	public class RemoteQueryType : RemoteType
	{
		[XmlAttribute]
		public string RemoteQuery { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class PutType : RemoteQueryType
	{
		[XmlAttribute]
		public bool IsExternallyComputed { get; set; }
		
		[XmlIgnore]
		public bool IsExternallyComputedSpecified { get; set; }

		[XmlAttribute]
		public string ShuffleType { get; set; }

		[XmlAttribute]
		public string ShuffleColumn { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class RemoteRangeType : RemoteType
	{
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SimpleIteratorOneChildType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class FilterType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public bool StartupExpression { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ComputeScalarType : RelOpBaseType
	{
		[XmlAttribute]
		public bool ComputeSequence { get; set; }
		
		[XmlIgnore]
		public bool ComputeSequenceSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(SwitchType))]
	public class ConcatType : RelOpBaseType
	{
		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SwitchType : ConcatType
	{
		public ScalarExpressionType Predicate { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ConstantScanType : RelOpBaseType
	{
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class HashType : RelOpBaseType
	{
		public ScalarExpressionType BuildResidual { get; set; }

		public ScalarExpressionType ProbeResidual { get; set; }

		[XmlAttribute]
		public bool BitmapCreator { get; set; }
		
		[XmlIgnore]
		public bool BitmapCreatorSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class NestedLoopsType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public bool Optimized { get; set; }

		[XmlAttribute]
		public bool WithOrderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithOrderedPrefetchSpecified { get; set; }

		[XmlAttribute]
		public bool WithUnorderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithUnorderedPrefetchSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MergeType : RelOpBaseType
	{
		public ScalarExpressionType Residual { get; set; }

		[XmlAttribute]
		public bool ManyToMany { get; set; }
		
		[XmlIgnore]
		public bool ManyToManySpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ParallelismType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public string PartitioningType { get; set; }

		[XmlAttribute]
		public bool Remoting { get; set; }
		
		[XmlIgnore]
		public bool RemotingSpecified { get; set; }

		[XmlAttribute]
		public bool LocalParallelism { get; set; }
		
		[XmlIgnore]
		public bool LocalParallelismSpecified { get; set; }

		[XmlAttribute]
		public bool InRow { get; set; }
		
		[XmlIgnore]
		public bool InRowSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(TopSortType))]
	public class SortType : RelOpBaseType
	{
		[XmlAttribute]
		public bool Distinct { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class TopSortType : SortType
	{
		[XmlAttribute]
		public int Rows { get; set; }

		[XmlAttribute]
		public bool WithTies { get; set; }
		
		[XmlIgnore]
		public bool WithTiesSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SpoolType : RelOpBaseType
	{
		[XmlAttribute]
		public bool Stack { get; set; }
		
		[XmlIgnore]
		public bool StackSpecified { get; set; }

		[XmlAttribute]
		public int PrimaryNodeId { get; set; }
		
		[XmlIgnore]
		public bool PrimaryNodeIdSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StreamAggregateType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class TopType : RelOpBaseType
	{
		[XmlAttribute]
		public bool RowCount { get; set; }
		
		[XmlIgnore]
		public bool RowCountSpecified { get; set; }

		[XmlAttribute]
		public int Rows { get; set; }
		
		[XmlIgnore]
		public bool RowsSpecified { get; set; }

		[XmlAttribute]
		public bool IsPercent { get; set; }
		
		[XmlIgnore]
		public bool IsPercentSpecified { get; set; }

		[XmlAttribute]
		public bool WithTies { get; set; }
		
		[XmlIgnore]
		public bool WithTiesSpecified { get; set; }

		[XmlAttribute]
		public string TopLocation { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SegmentType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SequenceType : RelOpBaseType
	{
		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SplitType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class CollapseType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class BitmapType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class AdaptiveJoinType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public bool BitmapCreator { get; set; }
		
		[XmlIgnore]
		public bool BitmapCreatorSpecified { get; set; }

		[XmlAttribute]
		public bool Optimized { get; set; }

		[XmlAttribute]
		public bool WithOrderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithOrderedPrefetchSpecified { get; set; }

		[XmlAttribute]
		public bool WithUnorderedPrefetch { get; set; }
		
		[XmlIgnore]
		public bool WithUnorderedPrefetchSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class BatchHashTableBuildType : RelOpBaseType
	{
		[XmlAttribute]
		public bool BitmapCreator { get; set; }
		
		[XmlIgnore]
		public bool BitmapCreatorSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class GenericType : RelOpBaseType
	{
		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class GetType : RelOpBaseType
	{
		[XmlAttribute]
		public int NumRows { get; set; }
		
		[XmlIgnore]
		public bool NumRowsSpecified { get; set; }

		[XmlAttribute]
		public bool IsExternal { get; set; }
		
		[XmlIgnore]
		public bool IsExternalSpecified { get; set; }

		[XmlAttribute]
		public bool IsDistributed { get; set; }
		
		[XmlIgnore]
		public bool IsDistributedSpecified { get; set; }

		[XmlAttribute]
		public bool IsHashDistributed { get; set; }
		
		[XmlIgnore]
		public bool IsHashDistributedSpecified { get; set; }

		[XmlAttribute]
		public bool IsReplicated { get; set; }
		
		[XmlIgnore]
		public bool IsReplicatedSpecified { get; set; }

		[XmlAttribute]
		public bool IsRoundRobin { get; set; }
		
		[XmlIgnore]
		public bool IsRoundRobinSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class GbAggType : RelOpBaseType
	{
		[XmlAttribute]
		public bool IsScalar { get; set; }
		
		[XmlIgnore]
		public bool IsScalarSpecified { get; set; }

		[XmlAttribute]
		public string AggType { get; set; }

		[XmlAttribute]
		public string HintType { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class GbApplyType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlAttribute]
		public string JoinType { get; set; }

		[XmlAttribute]
		public string AggType { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class JoinType : RelOpBaseType
	{
		public ScalarExpressionType Predicate { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class LocalCubeType : RelOpBaseType
	{
		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MoveType : RelOpBaseType
	{
		[XmlAttribute]
		public bool IsDistributed { get; set; }
		
		[XmlIgnore]
		public bool IsDistributedSpecified { get; set; }

		[XmlAttribute]
		public bool IsExternal { get; set; }
		
		[XmlIgnore]
		public bool IsExternalSpecified { get; set; }

		[XmlAttribute]
		public bool IsFull { get; set; }
		
		[XmlIgnore]
		public bool IsFullSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ProjectType : RelOpBaseType
	{
		[XmlAttribute]
		public bool IsNoOp { get; set; }
		
		[XmlIgnore]
		public bool IsNoOpSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class UDXType : RelOpBaseType
	{
		[XmlAttribute]
		public string UDXName { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class WindowType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class WindowAggregateType : RelOpBaseType
	{
		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ForeignKeyReferencesCheckType : RelOpBaseType
	{
		[XmlAttribute]
		public int ForeignKeyReferencesCount { get; set; }
		
		[XmlIgnore]
		public bool ForeignKeyReferencesCountSpecified { get; set; }

		[XmlAttribute]
		public int NoMatchingIndexCount { get; set; }
		
		[XmlIgnore]
		public bool NoMatchingIndexCountSpecified { get; set; }

		[XmlAttribute]
		public int PartialMatchingIndexCount { get; set; }
		
		[XmlIgnore]
		public bool PartialMatchingIndexCountSpecified { get; set; }

		public RelOpType RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ExternalSelectType : RelOpBaseType
	{
		[XmlAttribute]
		public string MaterializeOperation { get; set; }

		[XmlAttribute]
		public string DistributionType { get; set; }

		[XmlAttribute]
		public bool IsDistributed { get; set; }
		
		[XmlIgnore]
		public bool IsDistributedSpecified { get; set; }

		[XmlAttribute]
		public bool IsExternal { get; set; }
		
		[XmlIgnore]
		public bool IsExternalSpecified { get; set; }

		[XmlAttribute]
		public bool IsFullOuterJoined { get; set; }
		
		[XmlIgnore]
		public bool IsFullOuterJoinedSpecified { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class TableValuedFunctionType : RelOpBaseType
	{
		public ObjectType Object { get; set; }

		public ScalarExpressionType Predicate { get; set; }

		[XmlElement("RelOp")]
		public RelOpType[] RelOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class CompareType
	{
		[XmlElement("ScalarOperator")]
		public ScalarType[] ScalarOperator { get; set; }

		[XmlAttribute]
		public CompareOpType CompareOp { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum CompareOpType
	{
		[XmlEnum("BINARY IS")]
		BINARYIS,

		[XmlEnum("BOTH NULL")]
		BOTHNULL,

		EQ,

		GE,

		GT,

		IS,

		[XmlEnum("IS NOT")]
		ISNOT,

		[XmlEnum("IS NOT NULL")]
		ISNOTNULL,

		[XmlEnum("IS NULL")]
		ISNULL,

		LE,

		LT,

		NE,

		[XmlEnum("ONE NULL")]
		ONENULL
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class UDFType
	{
		[XmlElement("ScalarOperator")]
		public ScalarType[] ScalarOperator { get; set; }

		public CLRFunctionType CLRFunction { get; set; }

		[XmlAttribute]
		public string FunctionName { get; set; }

		[XmlAttribute]
		public bool IsClrFunction { get; set; }
		
		[XmlIgnore]
		public bool IsClrFunctionSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ConstType
	{
		[XmlAttribute]
		public string ConstValue { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class LogicalType
	{
		[XmlElement("ScalarOperator")]
		public ScalarType[] ScalarOperator { get; set; }

		[XmlAttribute]
		public LogicalOperationType Operation { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum LogicalOperationType
	{
		AND,

		IMPLIES,

		[XmlEnum("IS NOT NULL")]
		ISNOTNULL,

		[XmlEnum("IS NULL")]
		ISNULL,

		IS,

		IsFalseOrNull,

		NOT,

		OR,

		XOR
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class IntrinsicType
	{
		[XmlElement("ScalarOperator")]
		public ScalarType[] ScalarOperator { get; set; }

		[XmlAttribute]
		public string FunctionName { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MultAssignType
	{
		[XmlElement("Assign")]
		public AssignType[] Assign { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ConditionalType
	{
		public ScalarExpressionType Condition { get; set; }

		public ScalarExpressionType Then { get; set; }

		public ScalarExpressionType Else { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ConvertType
	{
		public ScalarExpressionType Style { get; set; }

		public ScalarType ScalarOperator { get; set; }

		[XmlAttribute]
		public string DataType { get; set; }

		[XmlAttribute]
		public int Length { get; set; }
		
		[XmlIgnore]
		public bool LengthSpecified { get; set; }

		[XmlAttribute]
		public int Precision { get; set; }
		
		[XmlIgnore]
		public bool PrecisionSpecified { get; set; }

		[XmlAttribute]
		public int Scale { get; set; }
		
		[XmlIgnore]
		public bool ScaleSpecified { get; set; }

		[XmlAttribute("Style")]
		public int StyleIndex { get; set; }

		[XmlAttribute]
		public bool Implicit { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class IdentType
	{
		public ColumnReferenceType ColumnReference { get; set; }

		[XmlAttribute]
		public string Table { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class MemoryGrantWarningInfo
	{
		[XmlAttribute]
		public MemoryGrantWarningType GrantWarningKind { get; set; }

		[XmlAttribute]
		public ulong RequestedMemory { get; set; }

		[XmlAttribute]
		public ulong GrantedMemory { get; set; }

		[XmlAttribute]
		public ulong MaxUsedMemory { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum MemoryGrantWarningType
	{
		[XmlEnum("Excessive Grant")]
		ExcessiveGrant,

		[XmlEnum("Used More Than Granted")]
		UsedMoreThanGranted,

		[XmlEnum("Grant Increase")]
		GrantIncrease
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ExchangeSpillDetailsType
	{
		[XmlAttribute]
		public ulong WritesToTempDb { get; set; }
		
		[XmlIgnore]
		public bool WritesToTempDbSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class WaitWarningType
	{
		[XmlAttribute]
		public WaitWarningTypeWaitType WaitType { get; set; }

		[XmlAttribute]
		public ulong WaitTime { get; set; }
		
		[XmlIgnore]
		public bool WaitTimeSpecified { get; set; }
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum WaitWarningTypeWaitType
	{
		[XmlEnum("Memory Grant")]
		MemoryGrant
	}

	/// <summary>
	/// The element names of WarningsType.Items.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ItemsChoiceType
	{
		ColumnsWithNoStatistics,

		ColumnsWithStaleStatistics,

		ExchangeSpillDetails,

		HashSpillDetails,

		MemoryGrantWarning,

		PlanAffectingConvert,

		SortSpillDetails,

		SpillOccurred,

		SpillToTempDb,

		Wait
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum AffectingConvertWarningTypeConvertIssue
	{
		[XmlEnum("Cardinality Estimate")]
		CardinalityEstimate,

		[XmlEnum("Seek Plan")]
		SeekPlan
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ExecutionModeType
	{
		Row,

		Batch
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum StorageType
	{
		RowStore,

		ColumnStore,

		MemoryOptimized
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum IndexKindType
	{
		Heap,

		Clustered,

		FTSChangeTracking,

		FTSMapping,

		NonClustered,

		PrimaryXML,

		SecondaryXML,

		Spatial,

		ViewClustered,

		ViewNonClustered,

		NonClusteredHash,

		SelectiveXML,

		SecondarySelectiveXML
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum CloneAccessScopeType
	{
		Primary,

		Secondary,

		Both,

		Either,

		ExactMatch,

		Local
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ColumnGroupTypeUsage
	{
		EQUALITY,

		INEQUALITY,

		INCLUDE
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ArithmeticOperationType
	{
		ADD,

		BIT_ADD,

		BIT_AND,

		BIT_COMBINE,

		BIT_NOT,

		BIT_OR,

		BIT_XOR,

		DIV,

		HASH,

		MINUS,

		MOD,

		MULT,

		SUB
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum SubqueryOperationType
	{
		[XmlEnum("EQ ALL")]
		EQALL,

		[XmlEnum("EQ ANY")]
		EQANY,

		EXISTS,

		[XmlEnum("GE ALL")]
		GEALL,

		[XmlEnum("GE ANY")]
		GEANY,

		[XmlEnum("GT ALL")]
		GTALL,

		[XmlEnum("GT ANY")]
		GTANY,

		IN,

		[XmlEnum("LE ALL")]
		LEALL,

		[XmlEnum("LE ANY")]
		LEANY,

		[XmlEnum("LT ALL")]
		LTALL,

		[XmlEnum("LT ANY")]
		LTANY,

		[XmlEnum("NE ALL")]
		NEALL,

		[XmlEnum("NE ANY")]
		NEANY
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum SetPredicateType
	{
		Update,

		Insert
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum PhysicalOpType
	{
		[XmlEnum("Adaptive Join")]
		AdaptiveJoin,

		Aggregate,

		Apply,

		Assert,

		[XmlEnum("Batch Hash Table Build")]
		BatchHashTableBuild,

		Bitmap,

		Broadcast,

		[XmlEnum("Clustered Index Delete")]
		ClusteredIndexDelete,

		[XmlEnum("Clustered Index Insert")]
		ClusteredIndexInsert,

		[XmlEnum("Clustered Index Scan")]
		ClusteredIndexScan,

		[XmlEnum("Clustered Index Seek")]
		ClusteredIndexSeek,

		[XmlEnum("Clustered Index Update")]
		ClusteredIndexUpdate,

		[XmlEnum("Clustered Index Merge")]
		ClusteredIndexMerge,

		[XmlEnum("Clustered Update")]
		ClusteredUpdate,

		Collapse,

		[XmlEnum("Columnstore Index Delete")]
		ColumnstoreIndexDelete,

		[XmlEnum("Columnstore Index Insert")]
		ColumnstoreIndexInsert,

		[XmlEnum("Columnstore Index Merge")]
		ColumnstoreIndexMerge,

		[XmlEnum("Columnstore Index Scan")]
		ColumnstoreIndexScan,

		[XmlEnum("Columnstore Index Update")]
		ColumnstoreIndexUpdate,

		[XmlEnum("Compute Scalar")]
		ComputeScalar,

		[XmlEnum("Compute To Control Node")]
		ComputeToControlNode,

		Concatenation,

		[XmlEnum("Constant Scan")]
		ConstantScan,

		[XmlEnum("Constant Table Get")]
		ConstantTableGet,

		Delete,

		[XmlEnum("Deleted Scan")]
		DeletedScan,

		[XmlEnum("External Select")]
		ExternalSelect,

		[XmlEnum("External Extraction Scan")]
		ExternalExtractionScan,

		Filter,

		[XmlEnum("Foreign Key References Check")]
		ForeignKeyReferencesCheck,

		Generic,

		Get,

		[XmlEnum("Group By Aggregate")]
		GroupByAggregate,

		[XmlEnum("Hash Match")]
		HashMatch,

		[XmlEnum("Index Delete")]
		IndexDelete,

		[XmlEnum("Index Insert")]
		IndexInsert,

		[XmlEnum("Index Scan")]
		IndexScan,

		[XmlEnum("Index Seek")]
		IndexSeek,

		[XmlEnum("Index Spool")]
		IndexSpool,

		[XmlEnum("Index Update")]
		IndexUpdate,

		Insert,

		[XmlEnum("Inserted Scan")]
		InsertedScan,

		Join,

		[XmlEnum("Key Lookup")]
		KeyLookup,

		[XmlEnum("Local Cube")]
		LocalCube,

		[XmlEnum("Log Row Scan")]
		LogRowScan,

		[XmlEnum("Merge Interval")]
		MergeInterval,

		[XmlEnum("Merge Join")]
		MergeJoin,

		[XmlEnum("Nested Loops")]
		NestedLoops,

		[XmlEnum("NonClustered Index Delete")]
		NonClusteredIndexDelete,

		[XmlEnum("NonClustered Index Insert")]
		NonClusteredIndexInsert,

		[XmlEnum("NonClustered Index Scan")]
		NonClusteredIndexScan,

		[XmlEnum("NonClustered Index Seek")]
		NonClusteredIndexSeek,

		[XmlEnum("NonClustered Index Update")]
		NonClusteredIndexUpdate,

		[XmlEnum("Online Index Insert")]
		OnlineIndexInsert,

		Parallelism,

		[XmlEnum("Parameter Table Scan")]
		ParameterTableScan,

		Print,

		Project,

		Put,

		Rank,

		[XmlEnum("Remote Delete")]
		RemoteDelete,

		[XmlEnum("Remote Index Scan")]
		RemoteIndexScan,

		[XmlEnum("Remote Index Seek")]
		RemoteIndexSeek,

		[XmlEnum("Remote Insert")]
		RemoteInsert,

		[XmlEnum("Remote Query")]
		RemoteQuery,

		[XmlEnum("Remote Scan")]
		RemoteScan,

		[XmlEnum("Remote Update")]
		RemoteUpdate,

		[XmlEnum("RID Lookup")]
		RIDLookup,

		[XmlEnum("Row Count Spool")]
		RowCountSpool,

		Segment,

		Sequence,

		[XmlEnum("Sequence Project")]
		SequenceProject,

		Shuffle,

		[XmlEnum("Single Source Round Robin Move")]
		SingleSourceRoundRobinMove,

		[XmlEnum("Single Source Shuffle Move")]
		SingleSourceShuffleMove,

		Sort,

		Split,

		[XmlEnum("Stream Aggregate")]
		StreamAggregate,

		Switch,

		[XmlEnum("Table Delete")]
		TableDelete,

		[XmlEnum("Table Insert")]
		TableInsert,

		[XmlEnum("Table Merge")]
		TableMerge,

		[XmlEnum("Table Scan")]
		TableScan,

		[XmlEnum("Table Spool")]
		TableSpool,

		[XmlEnum("Table Update")]
		TableUpdate,

		[XmlEnum("Table-valued function")]
		Tablevaluedfunction,

		Top,

		Trim,

		UDX,

		Union,

		[XmlEnum("Union All")]
		UnionAll,

		Update,

		[XmlEnum("Window Aggregate")]
		WindowAggregate,

		[XmlEnum("Window Spool")]
		WindowSpool
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum LogicalOpType
	{
		Aggregate,

		[XmlEnum("Anti Diff")]
		AntiDiff,

		Assert,

		[XmlEnum("Async Concat")]
		AsyncConcat,

		[XmlEnum("Batch Hash Table Build")]
		BatchHashTableBuild,

		[XmlEnum("Bitmap Create")]
		BitmapCreate,

		Broadcast,

		[XmlEnum("Clustered Index Scan")]
		ClusteredIndexScan,

		[XmlEnum("Clustered Index Seek")]
		ClusteredIndexSeek,

		[XmlEnum("Clustered Update")]
		ClusteredUpdate,

		Collapse,

		[XmlEnum("Compute Scalar")]
		ComputeScalar,

		[XmlEnum("Compute To Control Node")]
		ComputeToControlNode,

		Concatenation,

		[XmlEnum("Constant Scan")]
		ConstantScan,

		[XmlEnum("Constant Table Get")]
		ConstantTableGet,

		[XmlEnum("Cross Join")]
		CrossJoin,

		Delete,

		[XmlEnum("Deleted Scan")]
		DeletedScan,

		[XmlEnum("Distinct Sort")]
		DistinctSort,

		Distinct,

		[XmlEnum("Distribute Streams")]
		DistributeStreams,

		[XmlEnum("Eager Spool")]
		EagerSpool,

		[XmlEnum("External Select")]
		ExternalSelect,

		[XmlEnum("External Extraction Scan")]
		ExternalExtractionScan,

		Filter,

		[XmlEnum("Flow Distinct")]
		FlowDistinct,

		[XmlEnum("Foreign Key References Check")]
		ForeignKeyReferencesCheck,

		[XmlEnum("Full Outer Join")]
		FullOuterJoin,

		[XmlEnum("Gather Streams")]
		GatherStreams,

		Generic,

		Get,

		[XmlEnum("Group By Aggregate")]
		GroupByAggregate,

		[XmlEnum("Group By Apply")]
		GroupByApply,

		[XmlEnum("Index Scan")]
		IndexScan,

		[XmlEnum("Index Seek")]
		IndexSeek,

		[XmlEnum("Inner Apply")]
		InnerApply,

		[XmlEnum("Inner Join")]
		InnerJoin,

		Insert,

		[XmlEnum("Inserted Scan")]
		InsertedScan,

		Intersect,

		[XmlEnum("Intersect All")]
		IntersectAll,

		[XmlEnum("Key Lookup")]
		KeyLookup,

		[XmlEnum("Lazy Spool")]
		LazySpool,

		[XmlEnum("Left Anti Semi Apply")]
		LeftAntiSemiApply,

		[XmlEnum("Left Anti Semi Join")]
		LeftAntiSemiJoin,

		[XmlEnum("Left Diff")]
		LeftDiff,

		[XmlEnum("Left Diff All")]
		LeftDiffAll,

		[XmlEnum("Left Outer Apply")]
		LeftOuterApply,

		[XmlEnum("Left Outer Join")]
		LeftOuterJoin,

		[XmlEnum("Left Semi Apply")]
		LeftSemiApply,

		[XmlEnum("Left Semi Join")]
		LeftSemiJoin,

		[XmlEnum("Local Cube")]
		LocalCube,

		[XmlEnum("Local Stats")]
		LocalStats,

		[XmlEnum("Log Row Scan")]
		LogRowScan,

		Merge,

		[XmlEnum("Merge Interval")]
		MergeInterval,

		[XmlEnum("Merge Stats")]
		MergeStats,

		Move,

		[XmlEnum("Parameter Table Scan")]
		ParameterTableScan,

		[XmlEnum("Partial Aggregate")]
		PartialAggregate,

		Print,

		Project,

		Put,

		Rank,

		[XmlEnum("Remote Delete")]
		RemoteDelete,

		[XmlEnum("Remote Index Scan")]
		RemoteIndexScan,

		[XmlEnum("Remote Index Seek")]
		RemoteIndexSeek,

		[XmlEnum("Remote Insert")]
		RemoteInsert,

		[XmlEnum("Remote Query")]
		RemoteQuery,

		[XmlEnum("Remote Scan")]
		RemoteScan,

		[XmlEnum("Remote Update")]
		RemoteUpdate,

		[XmlEnum("Repartition Streams")]
		RepartitionStreams,

		[XmlEnum("RID Lookup")]
		RIDLookup,

		[XmlEnum("Right Anti Semi Join")]
		RightAntiSemiJoin,

		[XmlEnum("Right Diff")]
		RightDiff,

		[XmlEnum("Right Diff All")]
		RightDiffAll,

		[XmlEnum("Right Outer Join")]
		RightOuterJoin,

		[XmlEnum("Right Semi Join")]
		RightSemiJoin,

		Segment,

		[XmlEnum("Segment Repartition")]
		SegmentRepartition,

		Sequence,

		Shuffle,

		[XmlEnum("Single Source Round Robin Move")]
		SingleSourceRoundRobinMove,

		[XmlEnum("Single Source Shuffle Move")]
		SingleSourceShuffleMove,

		Sort,

		Split,

		Switch,

		[XmlEnum("Table Merge")]
		TableMerge,

		[XmlEnum("Table Scan")]
		TableScan,

		[XmlEnum("Table-valued function")]
		Tablevaluedfunction,

		Top,

		[XmlEnum("Top N Sort")]
		TopNSort,

		Trim,

		UDX,

		Union,

		[XmlEnum("Union All")]
		UnionAll,

		Update,

		[XmlEnum("Window Aggregate")]
		WindowAggregate,

		[XmlEnum("Window Spool")]
		WindowSpool
	}

	/// <summary>
	/// The element names of RelOpType.Item.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public enum ItemChoiceType
	{
		AdaptiveJoin,

		Apply,

		Assert,

		BatchHashTableBuild,

		Bitmap,

		Collapse,

		ComputeScalar,

		Concat,

		ConstTableGet,

		ConstantScan,

		CreateIndex,

		Delete,

		DeletedScan,

		ExtExtractScan,

		Extension,

		ExternalSelect,

		Filter,

		ForeignKeyReferencesCheck,

		GbAgg,

		GbApply,

		Generic,

		Get,

		Hash,

		IndexScan,

		Insert,

		InsertedScan,

		Join,

		LocalCube,

		LogRowScan,

		Merge,

		MergeInterval,

		Move,

		NestedLoops,

		OnlineIndex,

		Parallelism,

		ParameterTableScan,

		PrintDataflow,

		Project,

		Put,

		RemoteFetch,

		RemoteModify,

		RemoteQuery,

		RemoteRange,

		RemoteScan,

		RowCountSpool,

		ScalarInsert,

		Segment,

		Sequence,

		SequenceProject,

		SimpleUpdate,

		Sort,

		Split,

		Spool,

		StreamAggregate,

		Switch,

		TableScan,

		TableValuedFunction,

		Top,

		TopSort,

		Union,

		UnionAll,

		Update,

		WindowAggregate,

		WindowSpool,

		XcsScan
	}
}
