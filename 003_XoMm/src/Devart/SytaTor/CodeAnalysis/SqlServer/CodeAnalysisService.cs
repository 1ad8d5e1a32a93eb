using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.Shell;
using Devart.SytaTor.Parser.SqlServer;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// Analyses T-SQL: the script is parsed once, then every enabled rule of the profile gets a new
	/// analyzer (created with the container, initialized with the rule and the result), and one
	/// walk of the tree drives all of them.
	/// </summary>
	internal class CodeAnalysisService : ICodeAnalysisService {

		private readonly IIocContainer container;

		public CodeAnalysisService(IIocContainer container) {
			this.container = container;
		}

		public CodeAnalysisResult Analyze(string script, CodeAnalysisProfile profile) {
			if (profile == null) {
				throw new ArgumentNullException("profile");
			}

			CodeAnalysisResult result = new CodeAnalysisResult();
			IParseTree tree = Parse(script ?? string.Empty, result);

			List<IParseTreeListener> analyzers = new List<IParseTreeListener>();
			foreach (CodeAnalysisRule rule in profile.Rules) {
				if (!rule.Enabled || rule.AnalyzerType == null) {
					continue;
				}
				try {
					ICodeAnalyzer analyzer = (ICodeAnalyzer)Activator.CreateInstance(rule.AnalyzerType, this.container);
					analyzer.Initialize(rule, result);
					analyzers.Add((IParseTreeListener)analyzer);
				}
				catch (Exception ex) {
					result.AddException(ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
				}
			}

			new CodeAnalysisTreeWalker(analyzers).Walk(tree);
			return result;
		}

		/// <summary>
		/// The fast SLL prediction is tried first; a script it can not take is parsed again with
		/// full LL prediction and error recovery. Syntax errors go to the result as exceptions; the
		/// tree holds what was recognized.
		/// </summary>
		private static IParseTree Parse(string script, CodeAnalysisResult result) {
			SqlServerLexer lexer = new SqlServerLexer(new AntlrInputStream(script));
			lexer.RemoveErrorListeners();
			CommonTokenStream tokens = new CommonTokenStream(lexer);
			SqlServerParser parser = new SqlServerParser(tokens);
			parser.RemoveErrorListeners();
			parser.Interpreter.PredictionMode = PredictionMode.SLL;
			parser.ErrorHandler = new BailErrorStrategy();
			try {
				return parser.parseScript();
			}
			catch (ParseCanceledException) {
				tokens.Seek(0);
				parser.Reset();
				parser.Interpreter.PredictionMode = PredictionMode.LL;
				parser.ErrorHandler = new DefaultErrorStrategy();
				parser.AddErrorListener(new SyntaxErrorListener(result));
				return parser.parseScript();
			}
		}

		private sealed class SyntaxErrorListener : BaseErrorListener {

			private readonly CodeAnalysisResult result;

			public SyntaxErrorListener(CodeAnalysisResult result) {
				this.result = result;
			}

			public override void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e) {
				this.result.AddException(new SyntaxErrorException(string.Format(CultureInfo.InvariantCulture, "({0},{1}): {2}", line, charPositionInLine + 1, msg), e));
			}
		}
	}
}
