/*
 * Flags ORDER BY items whose expression is a signed decimal constant. Each level from operandBase
 * onward may be missing, and a missing level leaves the item unreported.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal class OrderByOrdinalCodeAnalyzer: SqlServerCodeAnalyzer {

		public OrderByOrdinalCodeAnalyzer ( IIocContainer c )
			: base( c ) {}

		public override void EnterOrderByItem ( SqlServerParser.OrderByItemContext c ) {
			base.EnterOrderByItem( c );

			if (c.expressionBase().scalarShortOperand().operandsShort().operandBase()?.expressionAtom()?.constantValue()?.signedDecimal() != null) {
				OnSqlSpaceFound( c );
			}
		}
	}
}
