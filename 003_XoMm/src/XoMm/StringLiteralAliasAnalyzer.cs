/*
 * Reports string literals used where a name is expected: an alias written as a string literal, and
 * an ORDER BY item that is nothing but a string constant.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// Correct char in quote tags
	/// </summary>
	internal class StringLiteralAliasAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public StringLiteralAliasAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion		
	
		#region Methods

		public override void EnterAliasName([NotNull] SqlServerParser.AliasNameContext context) {
			base.EnterAliasName(context);
			if (context.stringLiteral() != null) {
				ReportContext(context);
			}
		}

		public override void EnterOrderByItem([NotNull] SqlServerParser.OrderByItemContext context) {
			base.EnterOrderByItem(context);
			// No second operands means the item is a single operand rather than a larger
			// expression. Only a bare literal item is reported, and a literal combined with other
			// operands is not.
			if (context.expressionBase().secondOperandBase().Length == 0) {
				if (context.expressionBase().scalarShortOperand().operandsShort().operandBase()?.expressionAtom()?.constantValue()?.stringLiteral() != null) {
					ReportContext(context);
				}
			}
		}
		
		#endregion
	}
}
