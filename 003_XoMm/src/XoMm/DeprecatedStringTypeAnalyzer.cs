/*
 * Reports every node of the grammar's deprecatedStringTypes rule. The parser has already decided
 * which type names reach that rule, so this analyzer adds no condition of its own and reports each
 * one on entry.
 */
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// CHAR(4), DateTime(5), text, image, CHARACTER etc. https://learn.microsoft.com/ru-ru/sql/t-sql/data-types/data-types-transact-sql
	/// </summary>
	internal class DeprecatedStringTypeAnalyzer : CodeAnalyzerBase
	{
		#region Constructors and Finalizers

		public DeprecatedStringTypeAnalyzer(IIocContainer container) : base(container) {
		}
		
		#endregion	
		
		#region Methods

		public override void EnterDeprecatedStringTypes(SqlServerParser.DeprecatedStringTypesContext context) {
			base.EnterDeprecatedStringTypes(context);
			ReportContext(context);
		}

		#endregion
	}
}
