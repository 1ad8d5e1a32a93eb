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
    public partial class RunTimePartitionSummaryTypePartitionsAccessedPartitionRange {

        private ulong startField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }

        private ulong endField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }
}
