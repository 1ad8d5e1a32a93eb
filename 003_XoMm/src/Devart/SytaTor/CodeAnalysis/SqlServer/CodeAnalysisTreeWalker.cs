using System;
using System.Collections.Generic;

using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.Parser;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// Walks a parse tree once for several listeners, in the order a ParseTreeWalker calls one
	/// listener. An exception a listener throws goes to the listener's HandleError; a listener
	/// that is Broken after it gets no more calls.
	/// </summary>
	internal sealed class CodeAnalysisTreeWalker {

		private readonly List<IParseTreeListener> listeners;

		public CodeAnalysisTreeWalker(IEnumerable<IParseTreeListener> listeners) {
			this.listeners = new List<IParseTreeListener>(listeners);
		}

		public void Walk(IParseTree tree) {
			if (this.listeners.Count == 0) {
				return;
			}

			IErrorNode errorNode = tree as IErrorNode;
			if (errorNode != null) {
				this.Dispatch(l => l.VisitErrorNode(errorNode));
				return;
			}

			ITerminalNode terminal = tree as ITerminalNode;
			if (terminal != null) {
				this.Dispatch(l => l.VisitTerminal(terminal));
				return;
			}

			ParserRuleContext context = (ParserRuleContext)((IRuleNode)tree).RuleContext;
			this.Dispatch(l => {
				l.EnterEveryRule(context);
				context.EnterRule(l);
			});
			for (int i = 0; i < tree.ChildCount; i++) {
				this.Walk(tree.GetChild(i));
			}
			this.Dispatch(l => {
				context.ExitRule(l);
				l.ExitEveryRule(context);
			});
		}

		private void Dispatch(Action<IParseTreeListener> call) {
			for (int i = 0; i < this.listeners.Count; i++) {
				IParseTreeListener listener = this.listeners[i];
				try {
					call(listener);
				}
				catch (Exception ex) {
					IParseTreeListenerErrorHandler handler = listener as IParseTreeListenerErrorHandler;
					if (handler == null) {
						throw;
					}
					handler.HandleError(ex);
					ICodeAnalyzer analyzer = listener as ICodeAnalyzer;
					if (analyzer != null && analyzer.Broken) {
						this.listeners.RemoveAt(i);
						i--;
					}
				}
			}
		}
	}
}
