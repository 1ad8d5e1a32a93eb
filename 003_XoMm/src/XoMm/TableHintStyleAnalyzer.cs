/*
 * Configures the shared table-hint base with five hint token types; all matching logic lives in
 * TableHintAnalyzerBase.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// Style table hint and FROM clause
	/// </summary>
	internal class TableHintStyleAnalyzer : TableHintAnalyzerBase
	{
		#region Constructors and Finalizers

		public TableHintStyleAnalyzer(IIocContainer container) : base(container, HintTokens) {
		}

		#endregion
		#region Fields

		/// <summary>
		/// This field is static because the constructor passes it to the base before instance
		/// fields could be referenced.
		/// </summary>
		private static readonly System.Collections.Generic.HashSet<int> HintTokens = new System.Collections.Generic.HashSet<int>() { 
			1216, 858, 857, 954, 957 };
			
		#endregion		
	}
}
