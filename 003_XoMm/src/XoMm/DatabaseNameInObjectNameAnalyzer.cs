using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;

namespace XoMm
{
    /// <summary>
    /// Checks using of db name in full name of object.
    /// </summary>
    internal class DatabaseNameInObjectNameAnalyzer : CodeAnalyzerBase
    {
        /// <summary>
        /// Flags object names that carry a database part but no server part, except the system
        /// databases master, msdb and tempdb.
        /// </summary>
        public DatabaseNameInObjectNameAnalyzer(IIocContainer c) : base(c) { }

        public override void EnterObjectNameOrFunctionCall([NotNull] SqlServerParser.ObjectNameOrFunctionCallContext context)
        {
            base.EnterObjectNameOrFunctionCall(context);

            if (HasDatabaseWithoutServer(new MultiPartName(Container, context)))
                ReportContext(context);
        }

        public override void EnterObjectNameBase([NotNull] SqlServerParser.ObjectNameBaseContext context)
        {
            base.EnterObjectNameBase(context);

            // When the base sits inside an objectName, the FROM-clause test runs against that
            // wrapper's parent, so both entry points share one rule.
            SqlServerParser.ObjectNameContext tr = context.Parent as SqlServerParser.ObjectNameContext; // try find parent
            var rc = tr ?? (Antlr4.Runtime.RuleContext)context;

            if (!IsInFromClause(rc) && HasDatabaseWithoutServer(new MultiPartName(Container, context)))
                ReportContext(context);
        }

        public override void EnterObjectName([NotNull] SqlServerParser.ObjectNameContext context)
        {
            base.EnterObjectName(context);

            // Names with a base part are reported from EnterObjectNameBase; checking here as well
            // would report the same name twice.
            if (context.objectNameBase() is not null) // it will be in EnterObjectNameBase()
                return;

            if (!IsInFromClause(context) && HasDatabaseWithoutServer(new MultiPartName(Container, context)))
                ReportContext(context);
        }

        public override void EnterNameWithDatabase([NotNull] SqlServerParser.NameWithDatabaseContext context)
        {
            base.EnterNameWithDatabase(context);

            if (HasDatabaseWithoutServer(new MultiPartName(Container, context)))
                ReportContext(context);
        }

        public override void EnterContainsFreeColumnName([NotNull] SqlServerParser.ContainsFreeColumnNameContext context)
        {
            base.EnterContainsFreeColumnName(context);

            if (HasDatabaseWithoutServer(new MultiPartName(Container, context)))
                ReportContext(context);
        }

        /// <summary>
        /// Names directly under an object name or function call are not reported by the
        /// object-name handlers: EnterObjectNameOrFunctionCall reports them, read as the column
        /// or function they name; Parent must not be null.
        /// </summary>
        bool IsInFromClause(Antlr4.Runtime.RuleContext c)
        {
            return
                c.Parent.RuleIndex == SqlServerParser.RULE_objectNameOrFunctionCall;
        }

        /// <summary>
        /// The lowercase lookup makes the system-database exemption case-insensitive, so
        /// "MSDB.dbo.t" is exempt too.
        /// </summary>
        bool HasDatabaseWithoutServer(MultiPartName c)
        {
            return
                string.IsNullOrEmpty(c.ServerName) && // not have server name
                !string.IsNullOrEmpty(c.DatabaseName) && // but have other part
                !SystemDatabases.Contains(c.DatabaseName.ToLowerInvariant()); // and not master/msdb/tempdb
        }

        static readonly List<string> SystemDatabases = new List<string>()
        {
            "master", "msdb", "tempdb"
        };
    }
}
