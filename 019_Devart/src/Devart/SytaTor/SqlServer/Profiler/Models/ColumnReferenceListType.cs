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
	public class ColumnReferenceListType
	{
		[XmlElement("ColumnReference")]
		public ColumnReferenceType[] ColumnReference { get; set; }

		public override string ToString()
		{
			return this.ColumnReference != null && this.ColumnReference.Length > 0 ?
				string.Format("{0}: {1}", MsSqlProfilerSR.ColumnsWithNoStatistics, this.ColumnReference[0]) : 
				string.Empty;
		}
		
		public ColumnReferenceListType() {}
	}
}
