using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class UnmatchedIndexesType
	{
		[XmlArrayItem("Object", IsNullable=false)]
		public ObjectType[] Parameterization { get; set; }

		public bool IsEmpty
		{
			get { return this.Parameterization == null || this.Parameterization.Length == 0; }
		}

		public override string ToString()
		{
			var sb = new StringBuilder("Unmatched Indexes:\r\n");
			foreach (var p in this.Parameterization)
			{
				sb.Append("  ").AppendLine(p.ToString());
			}
			return sb.ToString().Trim();
		}
		
		public UnmatchedIndexesType() {}
	}
}
