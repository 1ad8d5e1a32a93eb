/*
 * Tracks which kind of SQL module a parse-tree walk is inside, using a stack of scopes that
 * listener callbacks push and pop. Entering a procedure, trigger, function or view statement
 * pushes a scope of that kind. A package delimiter closes all open scopes and starts a fresh Batch
 * scope seeded from the last one closed, and the end of the script closes everything with eof set.
 * Derived classes choose the scope class through CreateScope and react through OnScopeChanged and
 * OnScopeClosed.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;
using XoMm;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
	internal abstract class SqlModuleCodeAnalyzerBase<T> : CodeAnalyzerBase where T : ISqlModuleScope
	{		
		#region Fields

		/// <summary>
		/// Nothing pops a module scope when its statement ends; scopes leave the stack only at a
		/// package delimiter or at the end of the script.
		/// </summary>
		private readonly Stack<T> scopes = new Stack<T>();
		
		#endregion		
		#region Constructors and Finalizers

		protected SqlModuleCodeAnalyzerBase(IIocContainer container) : base(container) {
			// CreateScope runs here, before any derived constructor body has run.
			scopes.Push(CreateScope(SqlModuleScopeType.Batch));
		}
		
		#endregion
		#region Properties

		protected T CurrentScope {
			get {
				if (scopes.Count > 0) {
					return scopes.Peek();
				}
				return default(T);
			}
		}

		protected SqlModuleScopeType ModuleScope {
			get {
				return CurrentScope.Type;
			}
		}

		protected bool InsideSqlModule {
			get {
				return ModuleScope == SqlModuleScopeType.Function ||
						ModuleScope == SqlModuleScopeType.Procedure ||
						ModuleScope == SqlModuleScopeType.Trigger;
			}
		}
		
		#endregion		
		#region Methods

		public override void EnterProcedureStatement(
										SqlServerParser.ProcedureStatementContext context) {			
			StartScope(SqlModuleScopeType.Procedure);
			base.EnterProcedureStatement(context);
		}

		public override void EnterTriggerStatement(SqlServerParser.TriggerStatementContext context) {
			StartScope(SqlModuleScopeType.Trigger);
			base.EnterTriggerStatement(context);
		}

		public override void EnterFunctionStatement(SqlServerParser.FunctionStatementContext context) {
			StartScope(SqlModuleScopeType.Function);
			base.EnterFunctionStatement(context);
		}

		public override void EnterCreateViewStatement(SqlServerParser.CreateViewStatementContext context) {
			StartScope(SqlModuleScopeType.View);
			base.EnterCreateViewStatement(context);
		}

		public override void EnterAlterViewStatement(SqlServerParser.AlterViewStatementContext context) {
			StartScope(SqlModuleScopeType.View);
			base.EnterAlterViewStatement(context);
		}

		/// <summary>
		/// The last scope popped is the bottom one. For a stack of Batch and Procedure, the hooks
		/// see Procedure and then Batch, and the old Batch is passed to the new scope's Assign.
		/// </summary>
		public override void EnterPackageDelimiter(SqlServerParser.PackageDelimiterContext context) {
            base.EnterPackageDelimiter(context);

			T i = default;
			while (scopes.Count > 0) {
				 i = CloseScope();
			}
			T l = CreateScope(SqlModuleScopeType.Batch);
			l.Assign(i);
			
			scopes.Push(l);
		}
        public override void ExitParseScript(SqlServerParser.ParseScriptContext context)
        {
            base.ExitParseScript(context);
			while (scopes.Count > 0) {
				CloseScope(eof: true);
			}
        }

		private void StartScope(SqlModuleScopeType type) {
			scopes.Push(CreateScope(type));
			OnScopeChanged();
		}

		/// <summary>
		/// Because OnScopeClosed runs after the pop, the hooks already see the parent scope as
		/// current.
		/// </summary>
		private T CloseScope(bool eof = false) {
			T scope = scopes.Pop();
			OnScopeClosed(scope, eof);
			OnScopeChanged();
			return scope;
		}

		protected abstract T CreateScope(SqlModuleScopeType type);

		protected virtual void OnScopeChanged() {
		}

		protected virtual void OnScopeClosed(T scope, bool eof) {
		}
		
		#endregion		
	}
}
