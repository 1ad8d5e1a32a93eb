/*
 * Gives type analyzers predicates that sort a parsed SQL type by its parent node: a variable or
 * routine parameter declaration, a cast target, or any other use. A separate check flags types
 * written without an explicit length, judged by their first and last tokens.
 */
using System;

using Antlr4.Runtime;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal abstract class SqlTypeAnalyzerBase : CodeAnalyzerBase {
		protected SqlTypeAnalyzerBase(IIocContainer container) : base(container) {
		}
		protected bool IsDeclarationType(SqlServerParser.SqlTypeContext context) {
			RuleContext parent = context.Parent;

			return parent is SqlServerParser.VariableTypeContext || parent is SqlServerParser.RoutineParameterTypeContext;
		}
		/// <summary>
		/// A cast argument parent counts as a cast; otherwise the parent's first token type
		/// decides.
		/// </summary>
		protected bool IsCastType(SqlServerParser.SqlTypeContext context) {
			bool isCast = context.Parent is SqlServerParser.CastArgumentContext;

			if (!isCast) {
				int tokenType = (context.Parent as ParserRuleContext).Start.Type;
				isCast = tokenType == 372 || tokenType == 1797;
			}

			return isCast;
		}
		/// <summary>
		/// Any type that is neither a declaration nor a cast counts as other usage.
		/// </summary>
		protected bool IsOtherUsage(SqlServerParser.SqlTypeContext context) {
			return !this.IsDeclarationType(context) && !this.IsCastType(context);
		}
		/// <summary>
		/// A type starting with 1184 and ending on 31 or 1751 gives false, and ending on any other
		/// token gives true. For the other listed start types, only an ending on 31 gives false.
		/// Unlisted start types always give false.
		/// </summary>
		protected bool HasImplicitLength(SqlServerParser.SqlTypeContext context) {
			switch (context.Start.Type) {
			case 1184: {
					if (context.Stop.Type != 31 && context.Stop.Type != 1751) {
						return true;
					}
					break;
				}
			case 245:
			case 292:
			case 294:
			case 600:
			case 601:
			case 1186:
			case 1247:
			case 1249:
			case 1849:
			case 1850: {
					if (context.Stop.Type != 31) {
						return true;
					}
					break;
				}
			}

			return false;
		}
	}
}
