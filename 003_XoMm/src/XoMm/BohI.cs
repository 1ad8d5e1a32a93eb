using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Devart.SytaTor.CodeAnalysis.SqlServer;

namespace XoMm
{
	/// <summary>
	/// <see cref="VariableScope"/> under its obfuscated member names.
	/// </summary>
	internal class BohI : VariableScope
	{
		public BohI(SqlModuleScopeType type, bool withShared) : base(type, withShared)
		{
		}

		/// <summary>
		/// <see cref="VariableScope.Add"/>.
		/// </summary>
		public void bohu(string name, ParserRuleContext context, bool local)
		{
			this.Add(name, context, local);
		}

		/// <summary>
		/// <see cref="VariableScope.Remove"/>.
		/// </summary>
		public bool Lohw(string name)
		{
			return this.Remove(name);
		}

		/// <summary>
		/// <see cref="VariableScope.Find"/>.
		/// </summary>
		public SqlModuleScopeItem OohU(string name)
		{
			return this.Find(name);
		}

		/// <summary>
		/// <see cref="VariableScope.GetItems"/>, as a list.
		/// </summary>
		public List<SqlModuleScopeItem> hohy(bool local)
		{
			return this.GetItems(local).ToList();
		}
	}
}
