namespace Devart.SytaTor.SqlServer.Profiler.Models {
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("UDTMethodType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class UDTMethodType {
        
        private CLRFunctionType cLRFunctionField;

        private ScalarType[] scalarOperatorField;

        public CLRFunctionType CLRFunction {
            get {
                return this.cLRFunctionField;
            }
            set {
                this.cLRFunctionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ScalarOperator")]
        public ScalarType[] ScalarOperator {
            get {
                return this.scalarOperatorField;
            }
            set {
                this.scalarOperatorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("UDAggregateType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class UDAggregateType {
        
        private ObjectType uDAggObjectField;

        private ScalarType[] scalarOperatorField;
        
        private bool distinctField;
        
        public ObjectType UDAggObject {
            get {
                return this.uDAggObjectField;
            }
            set {
                this.uDAggObjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ScalarOperator")]
        public ScalarType[] ScalarOperator {
            get {
                return this.scalarOperatorField;
            }
            set {
                this.scalarOperatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Distinct {
            get {
                return this.distinctField;
            }
            set {
                this.distinctField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("HashSpillDetailsType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class HashSpillDetailsType {
        
        private ulong grantedMemoryKbField;

        private bool grantedMemoryKbFieldSpecified;

        private ulong usedMemoryKbField;

        private bool usedMemoryKbFieldSpecified;

        private ulong writesToTempDbField;

        private bool writesToTempDbFieldSpecified;

        private ulong readsFromTempDbField;

        private bool readsFromTempDbFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GrantedMemoryKb {
            get {
                return this.grantedMemoryKbField;
            }
            set {
                this.grantedMemoryKbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrantedMemoryKbSpecified {
            get {
                return this.grantedMemoryKbFieldSpecified;
            }
            set {
                this.grantedMemoryKbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong UsedMemoryKb {
            get {
                return this.usedMemoryKbField;
            }
            set {
                this.usedMemoryKbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedMemoryKbSpecified {
            get {
                return this.usedMemoryKbFieldSpecified;
            }
            set {
                this.usedMemoryKbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong WritesToTempDb {
            get {
                return this.writesToTempDbField;
            }
            set {
                this.writesToTempDbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WritesToTempDbSpecified {
            get {
                return this.writesToTempDbFieldSpecified;
            }
            set {
                this.writesToTempDbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong ReadsFromTempDb {
            get {
                return this.readsFromTempDbField;
            }
            set {
                this.readsFromTempDbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadsFromTempDbSpecified {
            get {
                return this.readsFromTempDbFieldSpecified;
            }
            set {
                this.readsFromTempDbFieldSpecified = value;
            }
        }

        /// <inheritdoc />
        public override string ToString() {
            return string.Format(MsSqlProfilerSR.HashSpillDetails, WritesToTempDb, ReadsFromTempDb, ProfilerUtils.FormatSize(GrantedMemoryKb * 1024), ProfilerUtils.FormatSize(UsedMemoryKb * 1024));
        }

    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("AffectingConvertWarningType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class AffectingConvertWarningType {
        
        private AffectingConvertWarningTypeConvertIssue convertIssueField;
        
        private string expressionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AffectingConvertWarningTypeConvertIssue ConvertIssue {
            get {
                return this.convertIssueField;
            }
            set {
                this.convertIssueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
            }
        }

        /// <inheritdoc />
        public override string ToString() {
            return string.Format(MsSqlProfilerSR.AffectingConvertWarningDescription, Expression, ConvertIssue.ToString().SplitCamelCase(false));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SortSpillDetailsType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class SortSpillDetailsType {
        
        private ulong grantedMemoryKbField;

        private bool grantedMemoryKbFieldSpecified;

        private ulong usedMemoryKbField;

        private bool usedMemoryKbFieldSpecified;

        private ulong writesToTempDbField;

        private bool writesToTempDbFieldSpecified;

        private ulong readsFromTempDbField;

        private bool readsFromTempDbFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GrantedMemoryKb {
            get {
                return this.grantedMemoryKbField;
            }
            set {
                this.grantedMemoryKbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrantedMemoryKbSpecified {
            get {
                return this.grantedMemoryKbFieldSpecified;
            }
            set {
                this.grantedMemoryKbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong UsedMemoryKb {
            get {
                return this.usedMemoryKbField;
            }
            set {
                this.usedMemoryKbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedMemoryKbSpecified {
            get {
                return this.usedMemoryKbFieldSpecified;
            }
            set {
                this.usedMemoryKbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong WritesToTempDb {
            get {
                return this.writesToTempDbField;
            }
            set {
                this.writesToTempDbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WritesToTempDbSpecified {
            get {
                return this.writesToTempDbFieldSpecified;
            }
            set {
                this.writesToTempDbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong ReadsFromTempDb {
            get {
                return this.readsFromTempDbField;
            }
            set {
                this.readsFromTempDbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadsFromTempDbSpecified {
            get {
                return this.readsFromTempDbFieldSpecified;
            }
            set {
                this.readsFromTempDbFieldSpecified = value;
            }
        }

        /// <inheritdoc />
        public override string ToString() {
            return string.Format(MsSqlProfilerSR.SortSpillDetails, WritesToTempDb, ReadsFromTempDb, ProfilerUtils.FormatSize(GrantedMemoryKb * 1024), ProfilerUtils.FormatSize(UsedMemoryKb * 1024));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SpillOccurredType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class SpillOccurredType {
        
        private bool detailField;

        private bool detailFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetailSpecified {
            get {
                return this.detailFieldSpecified;
            }
            set {
                this.detailFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("SpillToTempDbType", Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    public class SpillToTempDbType {
        
        private ulong spillLevelField;

        private bool spillLevelFieldSpecified;

        private ulong spilledThreadCountField;

        private bool spilledThreadCountFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong SpillLevel {
            get {
                return this.spillLevelField;
            }
            set {
                this.spillLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpillLevelSpecified {
            get {
                return this.spillLevelFieldSpecified;
            }
            set {
                this.spillLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong SpilledThreadCount {
            get {
                return this.spilledThreadCountField;
            }
            set {
                this.spilledThreadCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpilledThreadCountSpecified {
            get {
                return this.spilledThreadCountFieldSpecified;
            }
            set {
                this.spilledThreadCountFieldSpecified = value;
            }
        }

        /// <inheritdoc />
        public override string ToString() {
            return new System.Text.StringBuilder().AppendFormat(MsSqlProfilerSR.SpillToTempDbDescription, SpillLevel, SpilledThreadCount).ToString();
        }
    }
}
