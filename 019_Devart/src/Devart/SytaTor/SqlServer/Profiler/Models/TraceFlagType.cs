using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// A trace flag of a plan.
	/// </summary>
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class TraceFlagType
	{
		private ulong valueField;

		[XmlAttribute]
		public ulong Value
		{
			get { return this.valueField; }
			set { this.valueField = value; }
		}
	}
}
