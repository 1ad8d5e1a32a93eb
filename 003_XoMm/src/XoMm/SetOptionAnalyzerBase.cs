/*
 * Shared base for analyzers that flag SET options by the type of the token that starts the
 * parameter node. Both SetParameter and MultisetParameter nodes go through CheckSettingsName,
 * which derived classes can override to add conditions, as the module-only check does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	internal abstract class SetOptionAnalyzerBase : SqlModuleCodeAnalyzer
	{
		private readonly IEnumerable<int> optionTokens;
		protected SetOptionAnalyzerBase(IIocContainer container, IEnumerable<int> tokens) : base(container) {
			optionTokens = tokens;
		}

		public override void EnterMultisetParameter([NotNull] SqlServerParser.MultisetParameterContext context) {
			base.EnterMultisetParameter(context);
			CheckSettingsName(context);
		}

		public override void EnterSetParameter([NotNull] SqlServerParser.SetParameterContext context) {
			base.EnterSetParameter(context);
			CheckSettingsName(context);
		}

		protected virtual void CheckSettingsName(ParserRuleContext context) {
			// Enumerable.Contains defers to ICollection.Contains, so a HashSet is looked up by
			// hash and an array is scanned in order.
			if (optionTokens.Contains(context.Start.Type)) {
				ReportContext(context);
			}
		}
	}
}
