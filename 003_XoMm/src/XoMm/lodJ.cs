using Devart.Shell;
using Devart.SytaTor.CodeAnalysis.SqlServer;
using Devart.SytaTor.Parser.SqlServer;

namespace XoMm
{
	/// <summary>
	/// <see cref="SqlTypeAnalyzerBase"/> for the types of declarations, under its obfuscated names.
	/// </summary>
	internal abstract class lodJ : SqlTypeAnalyzerBase
	{
		protected lodJ(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// <see cref="SqlTypeAnalyzerBase.IsDeclarationType"/>.
		/// </summary>
		protected bool JodO(SqlServerParser.SqlTypeContext context)
		{
			return this.IsDeclarationType(context);
		}

		/// <summary>
		/// <see cref="SqlTypeAnalyzerBase.HasImplicitLength"/>.
		/// </summary>
		protected bool Hod7(SqlServerParser.SqlTypeContext context)
		{
			return this.HasImplicitLength(context);
		}
	}
}
