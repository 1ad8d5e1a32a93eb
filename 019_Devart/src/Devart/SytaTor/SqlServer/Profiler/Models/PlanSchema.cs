/*
 * Defines XML-bound data classes for showplan statements, aggregates, arithmetic and assignment
 * expressions, cursor, conditional and receive statements, and CLR function references;
 * XmlSerializer fills them when reading a plan document and reads them back when writing one.
 * Every property here is a plain pass-through to a private backing field with no validation or
 * side effects, so each value is exactly what the serializer or a caller last stored. On
 * BaseStmtInfoType, each value-type attribute is paired with an XmlIgnore'd ...Specified flag that
 * records whether the attribute was present, since an int, double or bool cannot be null. Display
 * logic declared elsewhere in the document for these same classes reads these fields directly,
 * including the ToString overrides, HasQueryPlan, SetOptions, HintStatementText and Accept.
 */
namespace Devart.SytaTor.SqlServer.Profiler.Models {
    
    public partial class AggregateType {
        
        /// <summary>
        /// Holds the aggregate's ScalarOperator children in document order. The XmlElement mapping
        /// on ScalarOperator reads them as repeated sibling elements directly under the aggregate,
        /// with no wrapping array element.
        /// </summary>
        private ScalarType[] scalarOperatorField;
        
        /// <summary>
        /// Raw AggType attribute text, with no validation. The ToString override on AggregateType
        /// returns it for display when it is non-empty; otherwise it falls back to the default
        /// ToString, which gives the type name.
        /// </summary>
        private string aggTypeField;
        
        /// <summary>
        /// Distinct has no Specified companion. An element without the attribute and one with
        /// Distinct="false" therefore both leave this field false, and the two cannot be told apart
        /// after reading.
        /// </summary>
        private bool distinctField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScalarOperator")]
        public ScalarType[] ScalarOperator {
            get {
                return this.scalarOperatorField;
            }
            set {
                // Stores the given array reference itself, so a caller that keeps that array and
                // later edits it changes what ScalarOperator returns.
                this.scalarOperatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AggType {
            get {
                return this.aggTypeField;
            }
            set {
                this.aggTypeField = value;
            }
        }
        
        /// <remarks/>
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
    
    public partial class ArithmeticType {
        
        /// <summary>
        /// Operands of the arithmetic expression, kept in document order from the repeated
        /// ScalarOperator child elements, using the same unwrapped mapping as AggregateType.
        /// </summary>
        private ScalarType[] scalarOperatorField;
        
        /// <summary>
        /// Enum attribute with no Specified flag, so if the attribute is absent the field keeps the
        /// enum's default value. ArithmeticType.ToString prints this member's name, so renaming
        /// enum members changes the displayed text.
        /// </summary>
        private ArithmeticOperationType operationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScalarOperator")]
        public ScalarType[] ScalarOperator {
            get {
                return this.scalarOperatorField;
            }
            set {
                this.scalarOperatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ArithmeticOperationType Operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
    }
    
    public partial class AssignType {
        
        /// <summary>
        /// Choice slot at Order 0. XmlSerializer stores a ScalarType when the element is named
        /// ScalarOperator and a ColumnReferenceType when it is named ColumnReference. On writing,
        /// it picks the element name from the runtime type of the object held here.
        /// </summary>
        private object itemField;
        
        /// <summary>
        /// A second, separate ScalarOperator at Order 1; the Order values let the serializer tell
        /// it apart from a ScalarOperator that fills Item. AssignType.ToString prints Item, then "
        /// = ", then this value, so an Item printing as X and an operator printing as Y give "X =
        /// Y".
        /// </summary>
        private ScalarType scalarOperatorField;
        
        /// <summary>
        /// Columns read at Order 2 from repeated SourceColumn elements. Once any member of a type
        /// carries an Order, XmlSerializer requires every serialized member to carry one, so a
        /// member added to AssignType needs an Order too.
        /// </summary>
        private ColumnReferenceType[] sourceColumnField;
        
        /// <summary>
        /// Target columns come last, at Order 3, so on writing they always follow Item,
        /// ScalarOperator and SourceColumn in the element sequence.
        /// </summary>
        private ColumnReferenceType[] targetColumnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScalarOperator", typeof(ScalarType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ColumnReference", typeof(ColumnReferenceType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                // Accepts any object, but the two XmlElement mappings give XmlSerializer a way to
                // write only a ScalarType or a ColumnReferenceType here.
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ScalarType ScalarOperator {
            get {
                return this.scalarOperatorField;
            }
            set {
                this.scalarOperatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SourceColumn", Order=2)]
        public ColumnReferenceType[] SourceColumn {
            get {
                return this.sourceColumnField;
            }
            set {
                this.sourceColumnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TargetColumn", Order=3)]
        public ColumnReferenceType[] TargetColumn {
            get {
                return this.targetColumnField;
            }
            set {
                this.targetColumnField = value;
            }
        }
    }
    
    public partial class BaseStmtInfoType {
        
        /// <summary>
        /// Maps to a child element named after the property, since it has no attribute mapping. The
        /// SetOptions property formats its specified flags into text such as "ANSI_NULLS=TRUE,
        /// ARITHABORT=TRUE" and caches that text on first read, so replacing this object afterwards
        /// does not change what SetOptions returns.
        /// </summary>
        private SetOptionsType statementSetOptionsField;
        
        /// <summary>
        /// For StatementCompId, an absent attribute leaves 0 here and false in the flag, while
        /// StatementCompId="0" leaves 0 here and true in the flag. Only the flag separates the two
        /// cases.
        /// </summary>
        private int statementCompIdField;
        
        private bool statementCompIdFieldSpecified;
        
        /// <summary>
        /// DataflowInfo copies this into EstimatedRows when the described plan component is a
        /// statement rather than an operator. It does not consult StatementEstRowsSpecified, so a
        /// statement without the attribute shows 0 estimated rows.
        /// </summary>
        private double statementEstRowsField;
        
        private bool statementEstRowsFieldSpecified;
        
        private int statementIdField;
        
        private bool statementIdFieldSpecified;
        
        /// <summary>
        /// Integer attribute with its own Specified flag below; only that flag shows whether a 0
        /// here came from the document.
        /// </summary>
        private int queryCompilationReplayField;
        
        private bool queryCompilationReplayFieldSpecified;
        
        /// <summary>
        /// Optimization level is kept as free text rather than an enum, so whatever value the
        /// attribute holds is accepted unchanged.
        /// </summary>
        private string statementOptmLevelField;
        
        /// <summary>
        /// Enum attribute that, unlike ArithmeticType.Operation, has a Specified flag, so a missing
        /// reason can be told apart from the enum's default member.
        /// </summary>
        private BaseStmtInfoTypeStatementOptmEarlyAbortReason statementOptmEarlyAbortReasonField;
        
        private bool statementOptmEarlyAbortReasonFieldSpecified;
        
        private string cardinalityEstimationModelVersionField;
        
        /// <summary>
        /// Cost as a double; when StatementSubTreeCostSpecified is false, the 0.0 here carries no
        /// meaning.
        /// </summary>
        private double statementSubTreeCostField;
        
        private bool statementSubTreeCostFieldSpecified;
        
        /// <summary>
        /// Full statement text. HintStatementText returns null or empty text as is; otherwise it
        /// splits on "\r\n" and, when there are more than 21 lines, returns the first 20 followed
        /// by ".......". For example, 30 lines give 20 lines plus the dots, while exactly 21 lines
        /// come back unchanged. Text broken only by bare "\n" counts as one line.
        /// </summary>
        private string statementTextField;
        
        private string statementTypeField;
        
        private string templatePlanGuideDBField;
        
        private string templatePlanGuideNameField;
        
        private string planGuideDBField;
        
        private string planGuideNameField;
        
        private string parameterizedTextField;
        
        private string parameterizedPlanHandleField;
        
        private string queryHashField;
        
        /// <summary>
        /// HasQueryPlan is true exactly when this string is non-null, so the presence of the
        /// QueryPlanHash attribute alone decides whether a statement is treated as having a plan.
        /// </summary>
        private string queryPlanHashField;
        
        /// <summary>
        /// Kept as the attribute's raw text and not parsed into a bool, so any check on it has to
        /// compare strings.
        /// </summary>
        private string retrievedFromCacheField;
        
        private string statementSqlHandleField;
        
        /// <summary>
        /// Unsigned 64-bit id with a Specified flag. XmlSerializer parses it as ulong, so a
        /// negative value in the document makes deserialization fail.
        /// </summary>
        private ulong databaseContextSettingsIdField;
        
        private bool databaseContextSettingsIdFieldSpecified;
        
        private ulong parentObjectIdField;
        
        private bool parentObjectIdFieldSpecified;
        
        private string batchSqlHandleField;
        
        /// <summary>
        /// Parameterization type arrives as a bare int with no enum mapping, so its codes pass
        /// through unchanged.
        /// </summary>
        private int statementParameterizationTypeField;
        
        private bool statementParameterizationTypeFieldSpecified;
        
        /// <summary>
        /// These boolean attributes carry Specified flags, unlike AggregateType.Distinct, so an
        /// absent SecurityPolicyApplied reads as false with SecurityPolicyAppliedSpecified also
        /// false.
        /// </summary>
        private bool securityPolicyAppliedField;
        
        private bool securityPolicyAppliedFieldSpecified;
        
        private bool batchModeOnRowStoreUsedField;
        
        private bool batchModeOnRowStoreUsedFieldSpecified;
        
        /// <summary>
        /// Query Store hint id, paired with the hint text and source strings that follow. Only the
        /// id has a Specified flag; the strings are simply null when absent.
        /// </summary>
        private ulong queryStoreStatementHintIdField;
        
        private bool queryStoreStatementHintIdFieldSpecified;
        
        private string queryStoreStatementHintTextField;
        
        private string queryStoreStatementHintSourceField;
        
        private bool containsLedgerTablesField;
        
        private bool containsLedgerTablesFieldSpecified;
        
        /// <remarks/>
        public SetOptionsType StatementSetOptions {
            get {
                return this.statementSetOptionsField;
            }
            set {
                this.statementSetOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StatementCompId {
            get {
                return this.statementCompIdField;
            }
            set {
                this.statementCompIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementCompIdSpecified {
            // XmlIgnore keeps the flag from being written as an attribute of its own.
            // XmlSerializer sets it to true when it reads StatementCompId, and when writing it
            // emits StatementCompId only while this is true.
            get {
                return this.statementCompIdFieldSpecified;
            }
            set {
                this.statementCompIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StatementEstRows {
            get {
                return this.statementEstRowsField;
            }
            set {
                // Setting StatementEstRows from code does not touch StatementEstRowsSpecified. To
                // have the value written back out, the flag must also be set to true.
                this.statementEstRowsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementEstRowsSpecified {
            get {
                return this.statementEstRowsFieldSpecified;
            }
            set {
                this.statementEstRowsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StatementId {
            get {
                return this.statementIdField;
            }
            set {
                this.statementIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementIdSpecified {
            get {
                return this.statementIdFieldSpecified;
            }
            set {
                this.statementIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int QueryCompilationReplay {
            get {
                return this.queryCompilationReplayField;
            }
            set {
                this.queryCompilationReplayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueryCompilationReplaySpecified {
            get {
                return this.queryCompilationReplayFieldSpecified;
            }
            set {
                this.queryCompilationReplayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StatementOptmLevel {
            get {
                return this.statementOptmLevelField;
            }
            set {
                this.statementOptmLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BaseStmtInfoTypeStatementOptmEarlyAbortReason StatementOptmEarlyAbortReason {
            get {
                return this.statementOptmEarlyAbortReasonField;
            }
            set {
                this.statementOptmEarlyAbortReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementOptmEarlyAbortReasonSpecified {
            get {
                return this.statementOptmEarlyAbortReasonFieldSpecified;
            }
            set {
                this.statementOptmEarlyAbortReasonFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardinalityEstimationModelVersion {
            get {
                return this.cardinalityEstimationModelVersionField;
            }
            set {
                this.cardinalityEstimationModelVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StatementSubTreeCost {
            get {
                return this.statementSubTreeCostField;
            }
            set {
                this.statementSubTreeCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementSubTreeCostSpecified {
            get {
                return this.statementSubTreeCostFieldSpecified;
            }
            set {
                this.statementSubTreeCostFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StatementText {
            get {
                return this.statementTextField;
            }
            set {
                this.statementTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StatementType {
            get {
                return this.statementTypeField;
            }
            set {
                this.statementTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TemplatePlanGuideDB {
            get {
                return this.templatePlanGuideDBField;
            }
            set {
                this.templatePlanGuideDBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TemplatePlanGuideName {
            get {
                return this.templatePlanGuideNameField;
            }
            set {
                this.templatePlanGuideNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PlanGuideDB {
            get {
                return this.planGuideDBField;
            }
            set {
                this.planGuideDBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PlanGuideName {
            get {
                return this.planGuideNameField;
            }
            set {
                this.planGuideNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParameterizedText {
            get {
                return this.parameterizedTextField;
            }
            set {
                this.parameterizedTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParameterizedPlanHandle {
            get {
                return this.parameterizedPlanHandleField;
            }
            set {
                this.parameterizedPlanHandleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QueryHash {
            get {
                return this.queryHashField;
            }
            set {
                this.queryHashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QueryPlanHash {
            get {
                return this.queryPlanHashField;
            }
            set {
                this.queryPlanHashField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RetrievedFromCache {
            get {
                return this.retrievedFromCacheField;
            }
            set {
                this.retrievedFromCacheField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StatementSqlHandle {
            get {
                return this.statementSqlHandleField;
            }
            set {
                this.statementSqlHandleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong DatabaseContextSettingsId {
            get {
                return this.databaseContextSettingsIdField;
            }
            set {
                this.databaseContextSettingsIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatabaseContextSettingsIdSpecified {
            get {
                return this.databaseContextSettingsIdFieldSpecified;
            }
            set {
                this.databaseContextSettingsIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong ParentObjectId {
            get {
                return this.parentObjectIdField;
            }
            set {
                this.parentObjectIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParentObjectIdSpecified {
            get {
                return this.parentObjectIdFieldSpecified;
            }
            set {
                this.parentObjectIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BatchSqlHandle {
            get {
                return this.batchSqlHandleField;
            }
            set {
                this.batchSqlHandleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StatementParameterizationType {
            get {
                return this.statementParameterizationTypeField;
            }
            set {
                this.statementParameterizationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatementParameterizationTypeSpecified {
            get {
                return this.statementParameterizationTypeFieldSpecified;
            }
            set {
                this.statementParameterizationTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SecurityPolicyApplied {
            get {
                return this.securityPolicyAppliedField;
            }
            set {
                this.securityPolicyAppliedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SecurityPolicyAppliedSpecified {
            get {
                return this.securityPolicyAppliedFieldSpecified;
            }
            set {
                this.securityPolicyAppliedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BatchModeOnRowStoreUsed {
            get {
                return this.batchModeOnRowStoreUsedField;
            }
            set {
                this.batchModeOnRowStoreUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BatchModeOnRowStoreUsedSpecified {
            get {
                return this.batchModeOnRowStoreUsedFieldSpecified;
            }
            set {
                this.batchModeOnRowStoreUsedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong QueryStoreStatementHintId {
            get {
                return this.queryStoreStatementHintIdField;
            }
            set {
                this.queryStoreStatementHintIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueryStoreStatementHintIdSpecified {
            get {
                return this.queryStoreStatementHintIdFieldSpecified;
            }
            set {
                this.queryStoreStatementHintIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QueryStoreStatementHintText {
            get {
                return this.queryStoreStatementHintTextField;
            }
            set {
                this.queryStoreStatementHintTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QueryStoreStatementHintSource {
            get {
                return this.queryStoreStatementHintSourceField;
            }
            set {
                this.queryStoreStatementHintSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ContainsLedgerTables {
            get {
                return this.containsLedgerTablesField;
            }
            set {
                this.containsLedgerTablesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContainsLedgerTablesSpecified {
            get {
                return this.containsLedgerTablesFieldSpecified;
            }
            set {
                this.containsLedgerTablesFieldSpecified = value;
            }
        }
    }
    
    public partial class StmtCondType {
        
        /// <summary>
        /// Condition, Then and Else map to child elements with those names because the properties
        /// carry no serialization attributes. StmtCondType's Accept passes the whole object to the
        /// visitor's Visit overload for this type.
        /// </summary>
        private StmtCondTypeCondition conditionField;
        
        private StmtCondTypeThen thenField;
        
        private StmtCondTypeElse elseField;
        
        /// <remarks/>
        public StmtCondTypeCondition Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        /// <remarks/>
        public StmtCondTypeThen Then {
            get {
                return this.thenField;
            }
            set {
                this.thenField = value;
            }
        }
        
        /// <remarks/>
        public StmtCondTypeElse Else {
            get {
                return this.elseField;
            }
            set {
                this.elseField = value;
            }
        }
    }
    
    public partial class StmtCursorType {
        
        /// <summary>
        /// Cursor plan child element. StmtCursorType inherits all statement attributes from
        /// BaseStmtInfoType and dispatches to the visitor through its Accept override.
        /// </summary>
        private CursorPlanType cursorPlanField;
        
        /// <remarks/>
        public CursorPlanType CursorPlan {
            get {
                return this.cursorPlanField;
            }
            set {
                this.cursorPlanField = value;
            }
        }
    }
    
    public partial class StmtReceiveType : BaseStmtInfoType {
        
        /// <summary>
        /// Maps to a ReceivePlan wrapper element whose Operation children become the array entries;
        /// IsNullable=false means items are written without xsi:nil markers.
        /// </summary>
        private ReceivePlanTypeOperation[] receivePlanField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Operation", IsNullable=false)]
        public ReceivePlanTypeOperation[] ReceivePlan {
            get {
                return this.receivePlanField;
            }
            set {
                this.receivePlanField = value;
            }
        }
    }
    
    public partial class CLRFunctionType {
        
        /// <summary>
        /// Three attributes naming a CLR routine. CLRFunctionType.ToString joins them with dots as
        /// Assembly.Class.Method, and a null part adds nothing, so Assembly "A", Class null and
        /// Method "M" print as "A..M".
        /// </summary>
        private string assemblyField;
        
        private string classField;
        
        private string methodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Assembly {
            get {
                return this.assemblyField;
            }
            set {
                this.assemblyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Method {
            get {
                return this.methodField;
            }
            set {
                // Method is the final segment of the dotted ToString text. It has no Specified
                // flag because, as a reference type, it is simply null when the attribute is
                // absent.
                this.methodField = value;
            }
        }
    }
}
