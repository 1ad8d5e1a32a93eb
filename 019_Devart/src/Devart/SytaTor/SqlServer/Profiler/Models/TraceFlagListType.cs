using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// The trace flags in force when the plan was compiled or ran.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class TraceFlagListType
	{
		private TraceFlagType[] traceFlagField;

		private bool isCompileTimeField;

		[XmlElement("TraceFlag")]
		public TraceFlagType[] TraceFlag
		{
			get { return this.traceFlagField; }
			set { this.traceFlagField = value; }
		}

		[XmlAttribute]
		public bool IsCompileTime
		{
			get { return this.isCompileTimeField; }
			set { this.isCompileTimeField = value; }
		}
	}
}
