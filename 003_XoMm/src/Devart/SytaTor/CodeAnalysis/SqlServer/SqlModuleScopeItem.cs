/*
 * Immutable pair of a name and the parse-tree context it came from; VariableScope stores these
 * keyed by name.
 */
using Antlr4.Runtime;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
	internal class SqlModuleScopeItem
	{
		#region Constructors and Finalizers

		public SqlModuleScopeItem(string name, ParserRuleContext context) {
			Name = name;
			Context = context;
		}

		#endregion		
		#region Properties

		public string Name { get; }

		public ParserRuleContext Context { get; }

		#endregion
	}
}
