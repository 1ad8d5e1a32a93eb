/*
 * Reports each table hint whose first token type is in a set that the subclass supplies. All three
 * hint list forms from the parser feed one shared check, which reports the whole hint node.
 */
using System.Collections.Generic;
using System.Linq;

using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal abstract class TableHintAnalyzerBase : CodeAnalyzerBase {
		/// <summary>
		/// Contains runs over this sequence for every hint, so a lazy sequence is enumerated again
		/// each time.
		/// </summary>
		private readonly IEnumerable<int> hints;

		/// <summary>
		/// Creates new instance of <see cref="TableHintAnalyzerBase"/>.
		/// </summary>
		protected TableHintAnalyzerBase(IIocContainer container, IEnumerable<int> hints): base(container) {
			this.hints = hints;
		}

		/// <inheritdoc />
		public override void EnterTableHintList([NotNull] SqlServerParser.TableHintListContext context) {
			base.EnterTableHintList(context);
			this.CheckHints(context.tableHint());

		}
		/// <inheritdoc />
		public override void EnterTableHintLimitedWithIndexList([NotNull] SqlServerParser.TableHintLimitedWithIndexListContext context) {
			base.EnterTableHintLimitedWithIndexList(context);
			this.CheckHints(context.tableHintLimitedWithIndex());
		}
		/// <inheritdoc />
		public override void EnterTableHintLimitedList([NotNull] SqlServerParser.TableHintLimitedListContext context) {
			base.EnterTableHintLimitedList(context);
			this.CheckHints(context.tableHintLimited());
		}

		private void CheckHints(IEnumerable<ParserRuleContext> contexts) {
			foreach (ParserRuleContext context in contexts) {
				int val = context.Start.Type;
				// Token type 1220 is never reported, even if the subclass lists it in hints.
				if (val != 1220 && this.hints.Contains(val)) {
					this.ReportContext(context);
				}
			}
		}
	}
}
