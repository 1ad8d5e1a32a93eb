using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlRoot(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan", IsNullable = false)]
	public class ShowPlanXML
	{
		private StmtBlockType[][] batchSequenceField;
		private string versionField;
		private string buildField;
		private bool clusteredModeField;
		private bool clusteredModeFieldSpecified;

		[XmlArrayItem("Batch", IsNullable = false)]
		[XmlArrayItem("Statements", IsNullable = false, NestingLevel = 1)]
		public StmtBlockType[][] BatchSequence
		{
			get => batchSequenceField;
			set => batchSequenceField = value;
		}

		[XmlAttribute]
		public string Version
		{
			get => versionField;
			set => versionField = value;
		}

		[XmlAttribute]
		public string Build
		{
			get => buildField;
			set => buildField = value;
		}

		[XmlAttribute]
		public bool ClusteredMode
		{
			get => clusteredModeField;
			set => clusteredModeField = value;
		}

		[XmlIgnore]
		public bool ClusteredModeSpecified
		{
			get => clusteredModeFieldSpecified;
			set => clusteredModeFieldSpecified = value;
		}


		[XmlIgnore]
		public string Xml
		{
			get;
			set;
		}

		[XmlIgnore]
		public bool Actual
		{
			get;
			set;
		}

		[XmlIgnore]
		public bool Live
		{
			get;
			set;
		}


		[XmlIgnore]
		public string SqlQuery
		{
			get;
			set;
		}

		public bool HasLiveStatistics { get; set; }

		public bool LiveCanceled { get; set; }

		internal List<BaseStmtInfoType> GetStatements()
		{
			List<BaseStmtInfoType> result = new List<BaseStmtInfoType>();
			for (int i = 0; i < (int)BatchSequence.Length; i++)
			{
				StmtBlockType[] batchSequenceField = BatchSequence[i];
				for (int j = 0; j < (int)batchSequenceField.Length; j++)
				{
					if (batchSequenceField[j] == null)
						continue;
					foreach (BaseStmtInfoType baseStmtInfoType in batchSequenceField[j])
					{
						result.Add(baseStmtInfoType);
					}
				}
			}
			return result;
		}

		internal List<BaseStmtInfoType> GetStatementsWithQueryPlan()
		{
			List<BaseStmtInfoType> result = new List<BaseStmtInfoType>();
			for (int i = 0; i < (int)BatchSequence.Length; i++)
			{
				StmtBlockType[] batchSequenceField = BatchSequence[i];
				for (int j = 0; j < (int)batchSequenceField.Length; j++)
				{
					if (batchSequenceField[j] == null)
						continue;
					foreach (BaseStmtInfoType baseStmtInfoType in batchSequenceField[j])
					{
						if (baseStmtInfoType.HasQueryPlan)
						{
							result.Add(baseStmtInfoType);
						}
					}
				}
			}
			return result;
		}


		internal BaseStmtInfoType GetStatement(int statementId)
		{
			for (int i = 0; i < (int)BatchSequence.Length; i++)
			{
				foreach (StmtBlockType stmtBlockType in BatchSequence[i])
				{
					foreach (BaseStmtInfoType baseStmtInfoType in stmtBlockType)
					{
						if (baseStmtInfoType.StatementId == statementId)
							return baseStmtInfoType;
					}
				}
			}
			throw new InvalidOperationException("The statement of plan not found.");
		}
	}

	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StmtBlockType
	{
		private object[] itemsField;

		[XmlElement("StmtCond", typeof(StmtCondType))]
		[XmlElement("StmtSimple", typeof(StmtSimpleType))]
		[XmlElement("StmtReceive", typeof(StmtReceiveType))]
		[XmlElement("StmtCursor", typeof(StmtCursorType))]
		[XmlElement("ExternalDistributedComputation", typeof(ExternalDistributedComputationType))]
		[XmlElement("StmtUseDb", typeof(StmtUseDbType))]
		public object[] Items
		{
			get => itemsField;
			set => itemsField = value;
		}

		public IEnumerator<BaseStmtInfoType> GetEnumerator()
		{
			if (this.Items == null)
			{
				yield break;
			}
			int i = 0;
			while (i < this.Items.Length)
			{
				if (this.Items[i] is BaseStmtInfoType baseStmtInfo)
				{
					yield return baseStmtInfo;
				}
				else
				{
					if (this.Items[i] is ExternalDistributedComputationType external && external.Items != null)
					{
						for (int j = 0; j < external.Items.Length; j++)
						{
							yield return external.Items[j];
						}
					}
				}
				int i2 = i;
				i = i2 + 1;
			}
		}
	}

	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ExternalDistributedComputationType
	{
		private StmtSimpleType[] itemsField;

		private string edcShowplanXmlField;

		[XmlElement("StmtSimple")]
		public StmtSimpleType[] Items
		{
			get => itemsField;
			set => itemsField = value;
		}

		[XmlAttribute]
		public string EdcShowplanXml
		{
			get => edcShowplanXmlField;
			set => edcShowplanXmlField = value;
		}
	}

	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ParameterSensitivePredicateType
	{
		private StatsInfoType[] statisticsInfoField;

		private ScalarExpressionType predicateField;

		private double lowBoundaryField;

		private double highBoundaryField;

		[XmlElement("StatisticsInfo")]
		public StatsInfoType[] StatisticsInfo
		{
			get => statisticsInfoField;
			set => statisticsInfoField = value;
		}

		public ScalarExpressionType Predicate
		{
			get => predicateField;
			set => predicateField = value;
		}

		[XmlAttribute]
		public double LowBoundary
		{
			get => lowBoundaryField;
			set => lowBoundaryField = value;
		}

		[XmlAttribute]
		public double HighBoundary
		{
			get => highBoundaryField;
			set => highBoundaryField = value;
		}
	}

	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class StatsInfoType
	{
		private string databaseField;

		private string schemaField;

		private string tableField;

		private string statisticsField;

		private ulong modificationCountField;

		private double samplingPercentField;

		private DateTime lastUpdateField;

		private bool lastUpdateFieldSpecified;

		[XmlAttribute]
		public string Database
		{
			get => databaseField;
			set => databaseField = value;
		}

		[XmlAttribute]
		public string Schema
		{
			get => schemaField;
			set => schemaField = value;
		}

		[XmlAttribute]
		public string Table
		{
			get => tableField;
			set => tableField = value;
		}

		[XmlAttribute]
		public string Statistics
		{
			get => statisticsField;
			set => statisticsField = value;
		}

		[XmlAttribute]
		public ulong ModificationCount
		{
			get => modificationCountField;
			set => modificationCountField = value;
		}

		[XmlAttribute]
		public double SamplingPercent
		{
			get => samplingPercentField;
			set => samplingPercentField = value;
		}

		[XmlAttribute]
		public DateTime LastUpdate
		{
			get => lastUpdateField;
			set => lastUpdateField = value;
		}

		[XmlIgnore]
		public bool LastUpdateSpecified
		{
			get => lastUpdateFieldSpecified;
			set => lastUpdateFieldSpecified = value;
		}
	}

	[Serializable]
	[GeneratedCode("xsd", "4.8.3928.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(AnonymousType = true, Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class CursorPlanTypeOperation
	{
		private ParameterSensitivePredicateType[] dispatcherField;

		private QueryPlanType queryPlanField;

		private FunctionType[] uDFField;

		private CursorPlanTypeOperationOperationType operationTypeField;

		[XmlArrayItem("ParameterSensitivePredicate", IsNullable = false)]
		public ParameterSensitivePredicateType[] Dispatcher
		{
			get => dispatcherField;
			set => dispatcherField = value;
		}

		public QueryPlanType QueryPlan
		{
			get => queryPlanField;
			set => queryPlanField = value;
		}

		[XmlElement("UDF")]
		public FunctionType[] UDF
		{
			get => uDFField;
			set => uDFField = value;
		}

		[XmlAttribute]
		public CursorPlanTypeOperationOperationType OperationType
		{
			get => operationTypeField;
			set => operationTypeField = value;
		}
	}
}
