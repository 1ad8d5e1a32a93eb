using System.Linq;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal abstract class JoinAnalyzerBase : CodeAnalyzerBase {
		protected JoinAnalyzerBase(IIocContainer c) : base(c) {
		}

		/// <summary>
		/// Specifies whether from clause item contains cross join or cross join appliance.
		/// </summary>
		/// <param name="context">A context to check.</param>
		protected bool HasCrossJoin(SqlServerParser.FromClauseContext context) {
			// A missing from clause or missing option makes trCxt null, and that counts as a cross
			// join.
			SqlServerParser.TableReferencesContext trCxt = context?.fromClauseOption()?.tableReferences();

			// More than one comma-separated table reference is treated as a cross join too.
			return trCxt == null || trCxt.tableReference().Length > 1 || this.ContainsCrossJoin(trCxt.tableReference()[0].joinTable());
		}

		/// <summary>
		/// Specifies whether from clause item contains cross join or cross join appliance.
		/// </summary>
		/// <param name="contexts">Contexts to check.</param>
		private bool ContainsCrossJoin(SqlServerParser.JoinTableContext[] contexts) {
			// With no join items the result stays true.
			bool flag = true;

			foreach (SqlServerParser.JoinTableContext jcxt in contexts) {
				if (jcxt.crossJoin() != null) {
					return true;
				}

				SqlServerParser.NormalJoinContext normalJcxt = jcxt.normalJoin();
				if (normalJcxt != null) {
					SqlServerParser.JoinTableContext[] joinContexts = normalJcxt.joinTable();
					// A normal join with no nested joins sets flag to false, but a later item can
					// still set it again; the last such item decides.
					flag = joinContexts != null && joinContexts.Length > 0 && this.ContainsCrossJoin(joinContexts);
					if (flag) {
						break;
					}
				}
			}

			return flag;
		}
	}
}
