using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    /// <summary>
    /// The common base type that represents a statement within a batch.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlInclude(typeof(StmtSimpleType))]
    [XmlInclude(typeof(StmtCursorType))]
    [XmlInclude(typeof(StmtReceiveType))]
    [XmlInclude(typeof(StmtUseDbType))]
    [XmlInclude(typeof(StmtCondType))]
    public partial class BaseStmtInfoType
    {
        private int maxStatementRowsCount = 21;
        private string setOptions = null;

        public bool HasQueryPlan
        {
            get
            {
                return QueryPlanHash != null;
            }
        }

        [XmlIgnore]
        public string HintStatementText
        {
            get
            {
                if (string.IsNullOrEmpty(StatementText))
                    return StatementText;
                var rows = StatementText.Split(new[] { "\r\n" }, StringSplitOptions.None);
                if (rows.Length <= this.maxStatementRowsCount)
                    return StatementText;

                StringBuilder sb = new StringBuilder();
                foreach (var row in rows.Take(maxStatementRowsCount - 1).ToList())
                {
                    sb.AppendLine(row);
                }
                sb.Append(".......");

                return sb.ToString();
            }
        }

        [XmlIgnore]
        public string SetOptions
        {
            get
            {
                if (setOptions == null && this.StatementSetOptions != null)
                {
                    var sb = new StringBuilder();
                    if (this.StatementSetOptions.ANSI_NULLSSpecified)
                        sb.AppendFormat("ANSI_NULLS={0}, ", this.StatementSetOptions.ANSI_NULLS.ToString().ToUpper());
                    if (this.StatementSetOptions.ANSI_PADDINGSpecified)
                        sb.AppendFormat("ANSI_PADDING={0}, ", this.StatementSetOptions.ANSI_PADDING.ToString().ToUpper());
                    if (this.StatementSetOptions.ANSI_WARNINGSSpecified)
                        sb.AppendFormat("ANSI_WARNINGS={0}, ", this.StatementSetOptions.ANSI_WARNINGS.ToString().ToUpper());
                    if (this.StatementSetOptions.ARITHABORTSpecified)
                        sb.AppendFormat("ARITHABORT={0}, ", this.StatementSetOptions.ARITHABORT.ToString().ToUpper());
                    if (this.StatementSetOptions.CONCAT_NULL_YIELDS_NULLSpecified)
                        sb.AppendFormat("CONCAT_NULL_YIELDS_NULL={0}, ", this.StatementSetOptions.CONCAT_NULL_YIELDS_NULL.ToString().ToUpper());
                    if (this.StatementSetOptions.NUMERIC_ROUNDABORTSpecified)
                        sb.AppendFormat("NUMERIC_ROUNDABORT={0}, ", this.StatementSetOptions.NUMERIC_ROUNDABORT.ToString().ToUpper());
                    if (this.StatementSetOptions.QUOTED_IDENTIFIERSpecified)
                        sb.AppendFormat("QUOTED_IDENTIFIER={0}, ", this.StatementSetOptions.QUOTED_IDENTIFIER.ToString().ToUpper());

                    if (sb.Length > 0)
                        sb.Remove(sb.Length - 2, 2);

                    setOptions = sb.ToString();
                }

                return setOptions;
            }
        }

        internal virtual void Accept(IStatementVisitor visitor)
        {
        }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [HiddenProperty("StatementCompId")]
    [HiddenProperty("StatementId")]
    public partial class StmtCursorType : BaseStmtInfoType
    {
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Declares a condition for conditional queries (coditional SELECT, INSERT, UPDATE, or DELETE expression).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [HiddenProperty("StatementCompId")]
    [HiddenProperty("StatementId")]
    public partial class StmtCondType : BaseStmtInfoType
    {
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Declares a request.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [HiddenProperty("StatementCompId")]
    [HiddenProperty("StatementId")]
    public partial class StmtReceiveType : BaseStmtInfoType
    {
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Declares a scalar aggregate. An aggregate computes a single value,
    /// such as MIN (minimum), MAX (maximum), SUM, and AVG (average),
    /// from a set of values. Some aggregates are closely related to 
    /// analytic functions such as VAR (variance), VARP, STDEV 
    /// (standard deviation), and STDEVP.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public partial class AggregateType
    {
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.AggType))
                return this.AggType;
            return base.ToString();
        }
    }

    /// <summary>
    /// Represents an arithmetic operation.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public partial class ArithmeticType
    {
        public override string ToString()
        {
            return this.Operation.ToString();
        }
    }

    /// <summary>
    /// Represents an assignment.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public partial class AssignType
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Item.ToString());
            sb.Append(" = ");
            sb.Append(ScalarOperator.ToString());

            return sb.ToString();
        }
    }

    /// <summary>
    /// Describes a function name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.microsoft.com/sqlserver/2004/07/showplan")]
    [GeneratedCode("xsd", "4.8.3928.0")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public partial class CLRFunctionType
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.Assembly);
            sb.Append('.');
            sb.Append(this.Class);
            sb.Append('.');
            sb.Append(this.Method);
            return sb.ToString();
        }
    }
}
