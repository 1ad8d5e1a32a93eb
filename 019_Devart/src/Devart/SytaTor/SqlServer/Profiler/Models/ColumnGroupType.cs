using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	[GeneratedCode("xsd", "4.8.3928.0")]
	[Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class ColumnGroupType
	{
        private ColumnType[] columnField;

        private ColumnGroupTypeUsage usageField;

        [XmlElement("Column")]
        public ColumnType[] Column
        {
            get
            {
                return this.columnField;
            }
            set
            {
                this.columnField = value;
            }
        }

        [XmlAttribute]
        public ColumnGroupTypeUsage Usage
        {
            get
            {
                return this.usageField;
            }
            set
            {
                this.usageField = value;
            }
        }
	}
}
