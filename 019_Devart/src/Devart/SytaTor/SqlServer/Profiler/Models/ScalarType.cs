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
	public class ScalarType
	{
		[XmlElement("Assign", typeof(AssignType))]
		[XmlElement("Compare", typeof(CompareType))]
		[XmlElement("UserDefinedAggregate", typeof(UDAggregateType))]
		[XmlElement("Arithmetic", typeof(ArithmeticType))]
		[XmlElement("UserDefinedFunction", typeof(UDFType))]
		[XmlElement("Const", typeof(ConstType))]
		[XmlElement("Logical", typeof(LogicalType))]
		[XmlElement("Intrinsic", typeof(IntrinsicType))]
		[XmlElement("MultipleAssign", typeof(MultAssignType))]
		[XmlElement("Sequence", typeof(ScalarSequenceType))]
		[XmlElement("ScalarExpressionList", typeof(ScalarExpressionListType))]
		[XmlElement("IF", typeof(ConditionalType))]
		[XmlElement("Convert", typeof(ConvertType))]
		[XmlElement("UDTMethod", typeof(UDTMethodType))]
		[XmlElement("Identifier", typeof(IdentType))]
		[XmlElement("Subquery", typeof(SubqueryType))]
		[XmlElement("Aggregate", typeof(AggregateType))]
		public object Item { get; set; }

		public InternalInfoType InternalInfo { get; set; }

		[XmlAttribute]
		public string ScalarString { get; set; }

		public override string ToString()
		{
			if (!string.IsNullOrEmpty(this.ScalarString))
			{
				return this.ScalarString;
			}

			if (this.Item != null)
			{
				return this.Item.ToString();
			}

			return base.ToString();
		}
		
		public ScalarType() {}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[XmlInclude(typeof(SetPredicateElementType))]
	public class ScalarExpressionType
	{
		public ScalarType ScalarOperator { get; set; }

		public override string ToString()
		{
			if (this.ScalarOperator == null)
			{
				return base.ToString();
			}

			return this.ScalarOperator.ToString();
		}
		
		public ScalarExpressionType() {}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SetPredicateElementType : ScalarExpressionType
	{
		[XmlAttribute]
		public SetPredicateType SetPredicateType { get; set; }

		[XmlIgnore]
		public bool SetPredicateTypeSpecified { get; set; }

		public override string ToString()
		{
		    return this.ScalarOperator.ToString();
		}
		
		public SetPredicateElementType() {}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ScalarExpressionListType
	{
		[XmlElement("ScalarOperator")]
		public ScalarType[] ScalarOperator { get; set; }
		
		public ScalarExpressionListType() {}
	}

	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class ScalarSequenceType
	{
		[XmlAttribute]
		public string FunctionName { get; set; }

		public override string ToString()
		{
			return string.IsNullOrEmpty(this.FunctionName) ? 
				base.ToString() : this.FunctionName;
		}
		
		public ScalarSequenceType() {}
	}
}
