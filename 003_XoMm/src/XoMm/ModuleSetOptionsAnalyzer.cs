/*
 * Reports set parameters whose first token type is one of twelve listed values, but only inside a
 * function, procedure or trigger. In view and batch scopes, the base token lookup is never
 * reached.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Common.SqlServer.Database;
using Devart.SytaTor.Common.SqlServer.Database.Entities;
using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace XoMm
{
	/// <summary>
	/// SET ARITHABORT, SET NOCOUNT etc..
	/// </summary>
	/// <seealso cref="Devart.SytaTor.CodeAnalysis.SqlServer.SqlModuleCodeAnalyzer" />
	internal class ModuleSetOptionsAnalyzer : SetOptionAnalyzerBase
	{
		#region Constructors and Finalizers

		public ModuleSetOptionsAnalyzer(IIocContainer container) : base(container, ModuleSetOptions) {
		}

		#endregion
		#region Methods

		/// <summary>
		/// Skipping the base call is what confines the report to module bodies.
		/// </summary>
		protected override void CheckSettingsName(ParserRuleContext context) {
			if (InsideSqlModule) {
				base.CheckSettingsName(context);
			}
		}

		#endregion	
		#region Fields

		/// <summary>
		/// This field is static because the constructor passes it to the base before instance
		/// fields could be referenced.
		/// </summary>
		private static readonly HashSet<int> ModuleSetOptions = new HashSet<int>() {
			164, 166, 167,
			169, 170, 184,
			350, 505, 506,
			1043, 1199, 1248
		};
		
		#endregion	
	}
}
