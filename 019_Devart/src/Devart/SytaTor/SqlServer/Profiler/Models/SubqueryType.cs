using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
	public class SubqueryType
	{
		public ScalarType ScalarOperator { get; set; }

		public RelOpType RelOp { get; set; }

		[XmlAttribute]
		public SubqueryOperationType Operation { get; set; }

		public override string ToString()
		{
			FieldInfo fi = typeof (SubqueryOperationType).GetField(this.Operation.ToString());
			object[] attributes = fi.GetCustomAttributes(typeof(XmlEnumAttribute), false);
			return attributes.Length == 0 ? this.Operation.ToString() : ((XmlEnumAttribute) attributes[0]).Name;
		}
		
		public SubqueryType() {}
	}
}
