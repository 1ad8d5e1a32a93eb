using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public partial class RunTimePartitionSummaryTypePartitionsAccessed {

        private RunTimePartitionSummaryTypePartitionsAccessedPartitionRange[] partitionRangeField;

        [System.Xml.Serialization.XmlElementAttribute("PartitionRange")]
        public RunTimePartitionSummaryTypePartitionsAccessedPartitionRange[] PartitionRange {
            get {
                return this.partitionRangeField;
            }
            set {
                this.partitionRangeField = value;
            }
        }

        private ulong partitionCountField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong PartitionCount {
            get {
                return this.partitionCountField;
            }
            set {
                this.partitionCountField = value;
            }
        }
    }
}
