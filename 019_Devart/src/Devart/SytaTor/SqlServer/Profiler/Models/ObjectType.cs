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
	public class ObjectType : IObjectType
	{
		[XmlAttribute]
		public string Server { get; set; }

		[XmlAttribute]
		public string Database { get; set; }

		[XmlAttribute]
		public string Schema { get; set; }

		[XmlAttribute]
		public string Table { get; set; }

		[XmlAttribute]
		public string Index { get; set; }

		[XmlAttribute]
		public bool Filtered { get; set; }

		[XmlIgnore]
		public bool FilteredSpecified { get; set; }

		[XmlAttribute]
		public int OnlineInbuildIndex { get; set; }

		[XmlIgnore]
		public bool OnlineInbuildIndexSpecified { get; set; }

		[XmlAttribute]
		public int OnlineIndexBuildMappingIndex { get; set; }

		[XmlIgnore]
		public bool OnlineIndexBuildMappingIndexSpecified { get; set; }

		[XmlAttribute]
		public string Alias { get; set; }

		[XmlAttribute]
		public int TableReferenceId { get; set; }

		[XmlIgnore]
		public bool TableReferenceIdSpecified { get; set; }

		[XmlAttribute]
		public IndexKindType IndexKind { get; set; }

		[XmlIgnore]
		public bool IndexKindSpecified { get; set; }

		[XmlAttribute]
		public CloneAccessScopeType CloneAccessScope { get; set; }

		[XmlIgnore]
		public bool CloneAccessScopeSpecified { get; set; }

		[XmlAttribute]
		public StorageType Storage { get; set; }

		[XmlIgnore]
		public bool StorageSpecified { get; set; }

		[XmlAttribute]
		public int GraphWorkTableType { get; set; }

		[XmlIgnore]
		public bool GraphWorkTableTypeSpecified { get; set; }

		[XmlAttribute]
		public int GraphWorkTableIdentifier { get; set; }

		[XmlIgnore]
		public bool GraphWorkTableIdentifierSpecified { get; set; }

		public override string ToString()
		{
			StringBuilder s = new StringBuilder();

			if (!string.IsNullOrEmpty(this.Database))
			{
				s.Append(this.Database);
			}

			if (!string.IsNullOrEmpty(this.Schema))
			{
				if (s.Length > 0) s.Append('.');
				s.Append(this.Schema);
			}

			if (!string.IsNullOrEmpty(this.Table))
			{
				if (s.Length > 0) s.Append('.');
				s.Append(this.Table);
			}

			if (!string.IsNullOrEmpty(this.Alias))
			{
				s.Append(' ');
				s.Append(this.Alias);
			}

			if (!string.IsNullOrEmpty(this.Index))
			{
				if (s.Length > 0) s.Append('.');
				s.Append(this.Index);
			}

			return s.ToString();
		}
		
		public ObjectType() {}
	}
}
