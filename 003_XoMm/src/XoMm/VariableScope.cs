/*
 * Holds variable declarations for one scope, with names matched case-insensitively. A batch scope
 * built with withShared owns a nested shared scope, and non-local adds go into it. Assign lets a
 * new batch adopt the previous batch's shared scope, so those entries outlive a package delimiter.
 * Find and Remove try local entries before shared ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;

namespace XoMm
{
	internal class VariableScope : SqlModuleScope
	{
		#region Constructors and Finalizers

		public VariableScope(SqlModuleScopeType type, bool withShared) : base(type) {
			// The nested scope is built with withShared false, so sharing goes only one level
			// deep.
			shared = withShared ? new VariableScope(type, false) : null;
		}

		#endregion		
		#region Fields

		private readonly Dictionary<string, SqlModuleScopeItem> items = new Dictionary<string, SqlModuleScopeItem>(
			StringComparer.OrdinalIgnoreCase);
		
		private VariableScope shared;

		#endregion
		#region Methods

		public void Add(string name, ParserRuleContext context, bool local = false) {
			if (IsLocal(local)) {
				// The indexer overwrites a duplicate name, so redeclaring a name keeps the latest
				// context.
				items[name] = new SqlModuleScopeItem(name, context);
				return;
			}
			shared.Add(name, context);
		}
		
		public override void Assign(ISqlModuleScope scope) {
			base.Assign(scope);
			if (scope is VariableScope other) {
				shared = other.shared;
			}
		}

		public SqlModuleScopeItem Find(string variableName) {
			if (items.TryGetValue(variableName, out var result)) {
				return result;
			} else {
				return shared?.Find(variableName);
			}
		}

		public IEnumerable<SqlModuleScopeItem> GetItems(bool local) {
			if (!IsLocal(local)) {
				return items.Values.Concat(shared.GetItems(true));
			}
			return items.Values;
		}

		public bool Remove(string variableName) {
			if (!items.Remove(variableName)) {
				return shared?.Remove(variableName) ?? false;
			}
			return true;
		}
		
		private bool IsLocal(bool local) {
			// Module scopes and batches without a shared scope always store locally.
			return local || Type != SqlModuleScopeType.Batch || shared == null;
		}

		#endregion	
	}
}
