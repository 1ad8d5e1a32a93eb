using System;
using System.Drawing;

using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// A base for all code analysis listeners.
	/// </summary>
	internal class CodeAnalyzerBase : SqlServerParserBaseListener, ICodeAnalyzer, IParseTreeListenerErrorHandler {

		#region Constructor

		/// <summary>
		/// Creates new instance of <see cref="CodeAnalyzerBase"/>.
		/// </summary>
		protected CodeAnalyzerBase(IIocContainer container) {
			// The container is kept for derived analyzers, which reach it through Container.
			this.container = container;
		}

		#endregion

		#region ICodeAnalyzer

		/// <inheritdoc />
		public virtual void Initialize(CodeAnalysisRule rule, ICodeAnalysisContext context) {
			// Both must be set before any Report method or HandleError runs, since those use them
			// unchecked.
			this.rule = rule;
			this.analysisContext = context;
		}

		#endregion

		#region Code analysis

		/// <summary>
		/// A rule.
		/// </summary>
		private CodeAnalysisRule rule;

		/// <summary>
		/// A context.
		/// </summary>
		private ICodeAnalysisContext analysisContext;

		/// <summary>
		/// Specifies whether an analysis is broken.
		/// </summary>
		private bool broken;

		/// <summary>
		/// Gets or sets value, specifying whether an analysis is broken.
		/// </summary>
		public bool Broken {
			get { return this.broken; }
			private set { this.broken = value; }
		}

		/// <inheritdoc />
		public void HandleError(Exception exception) {
			// Item1 says the exception was handled, Item2 says analysis can continue.
			ValueTuple<bool, bool> result = this.HandleException(exception);

			if (!result.Item1) {
				this.analysisContext.AddException(exception);
			}

			// Once set, Broken stays true for the life of the listener; a later error that allows
			// continuing cannot clear it.
			this.Broken |= !result.Item2;
		}

		/// <summary>
		/// Handles exception.
		/// </summary>
		protected virtual ValueTuple<bool, bool> HandleException(Exception exception) {
			// By default every exception is recorded in the context and marks the analysis broken.
			return (false, false);
		}

		#endregion

		#region Helpers 

		/// <summary>
		/// An IOC container.
		/// </summary>
		private readonly IIocContainer container;

		/// <summary>
		/// Gets <see cref="IIocContainer"/>.
		/// </summary>
		protected IIocContainer Container {
			get { return this.container; }
		}

		/// <summary>
		/// Adds a code analysis unit to the context. 
		/// </summary>
		/// <param name="span">A span, where code analysis issue has occurred.</param>
		protected void ReportSpan(TextSpan span) {
			this.analysisContext.AddAnalysisUnit(this.rule, span);
		}

		/// <summary>
		/// Adds a code analysis unit to the context. 
		/// </summary>
		/// <param name="token">A token, where code analysis issue has occurred.</param>
		protected void ReportToken(IToken token) {
			this.ReportTokens(token, token);
		}

		/// <summary>
		/// Adds a code analysis unit to the context. 
		/// </summary>
		/// <param name="start">A starting token, where code analysis issue has occurred.</param>
		/// <param name="stop">A stopping token, where code analysis issue has occurred.</param>
		protected void ReportTokens(IToken start, IToken stop) {
			// Both tokens must implement ITextToken; the span runs from the start of the first to
			// the end of the second.
			Point startPoint = ((ITextToken)start).Start;
			Point stopPoint = ((ITextToken)stop).End;
			this.ReportSpan(new TextSpan(startPoint, stopPoint));
		}

		/// <summary>
		/// Adds a code analysis unit to the context. 
		/// </summary>
		/// <param name="context">A context, where code analysis issue has occurred.</param>
		protected void ReportRuleContext(RuleContext context) {
			this.ReportContext((ParserRuleContext)context);
		}

		/// <summary>
		/// Adds a code analysis unit to the context. 
		/// </summary>
		/// <param name="ruleContext">A rule context, where code analysis issue has occurred.</param>
		protected void ReportContext(ParserRuleContext ruleContext) {
			// A context whose Stop is before Start, as for an empty rule match, still passes both
			// tokens straight through.
			this.ReportTokens(ruleContext.Start, ruleContext.Stop);
		}

		/// <summary>
		/// Gets a token from name with schema context.
		/// </summary>
		/// <param name="context">A context to parse.</param>
		protected static IToken GetNameToken(SqlServerParser.NameWithSchemaContext context) {
			if (context != null) {
				SqlServerParser.IdentifierContext[] identifiers = context.identifier();
				// The last identifier is the object name itself, after any schema or database
				// prefix.
				return identifiers[identifiers.Length - 1].Start;				
			}
			// A null context gives a null token, so callers must check before reporting it.
			return null;
		}

		#endregion

		#region Other names

		// The analyzers of the other versions call the members above by these names.

		protected void OnSqlSpaceFound(ParserRuleContext context) { this.ReportContext(context); }

		protected void AddReport(ParserRuleContext context) { this.ReportContext(context); }

		protected void OnNamedTokenFound(IToken start, IToken stop) { this.ReportTokens(start, stop); }

		protected void AddReport(IToken start, IToken stop) { this.ReportTokens(start, stop); }

		protected void OnNamedTokenFound(IToken token) { this.ReportToken(token); }

		protected void AddReport(IToken token) { this.ReportToken(token); }

		protected IIocContainer GetContainer() { return this.Container; }

		#endregion
	}
}
