using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class WarningsType
	{
		[XmlElement("HashSpillDetails", typeof(HashSpillDetailsType))]
		[XmlElement("MemoryGrantWarning", typeof(MemoryGrantWarningInfo))]
		[XmlElement("ExchangeSpillDetails", typeof(ExchangeSpillDetailsType))]
		[XmlElement("ColumnsWithNoStatistics", typeof(ColumnReferenceListType))]
		[XmlElement("ColumnsWithStaleStatistics", typeof(ColumnReferenceListType))]
		[XmlElement("SortSpillDetails", typeof(SortSpillDetailsType))]
		[XmlElement("Wait", typeof(WaitWarningType))]
		[XmlElement("PlanAffectingConvert", typeof(AffectingConvertWarningType))]
		[XmlElement("SpillToTempDb", typeof(SpillToTempDbType))]
		[XmlElement("SpillOccurred", typeof(SpillOccurredType))]
		[XmlChoiceIdentifier("ItemsElementName")]
		public object[] Items { get; set; }

		[XmlElement("ItemsElementName")]
		[XmlIgnore]
		public ItemsChoiceType[] ItemsElementName { get; set; }

		[XmlAttribute]
		public bool NoJoinPredicate { get; set; }

		[XmlIgnore]
		public bool NoJoinPredicateSpecified { get; set; }

		[XmlAttribute]
		public bool SpatialGuess { get; set; }

		[XmlIgnore]
		public bool SpatialGuessSpecified { get; set; }

		[XmlAttribute]
		public bool UnmatchedIndexes { get; set; }

		[XmlIgnore]
		public bool UnmatchedIndexesSpecified { get; set; }

		[XmlAttribute]
		public bool FullUpdateForOnlineIndexBuild { get; set; }

		[XmlIgnore]
		public bool FullUpdateForOnlineIndexBuildSpecified { get; set; }

		public string SpatialGuessWarning
		{
			get { return !this.SpatialGuessSpecified || !this.SpatialGuess ? null : MsSqlProfilerSR.SpatialGuess; }
		}

		public string FullUpdateForOnlineIndexBuildWarning
		{
			get { return !this.FullUpdateForOnlineIndexBuildSpecified || !this.FullUpdateForOnlineIndexBuild ? null : MsSqlProfilerSR.FullUpdateForOnlineIndexBuild; }
		}
		
		public string NoJoinPredicateWarning
		{
			get { return !this.NoJoinPredicateSpecified || !this.NoJoinPredicate ? null : MsSqlProfilerSR.NoJoinPredicate; }
		}

		public bool IsEmpty
		{
			get
			{
				return this.SpatialGuessWarning == null && 
					this.FullUpdateForOnlineIndexBuildWarning == null && 
					this.NoJoinPredicateWarning == null && 
				       (this.Items == null || 
				        this.Items.Length == 0);
			}
		}
		
		public WarningsType() {}
	}
}
