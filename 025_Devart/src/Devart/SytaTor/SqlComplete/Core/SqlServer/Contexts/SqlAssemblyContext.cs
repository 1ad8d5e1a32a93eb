/*
 * Offers only assembly declarations and, unlike the general contexts, passes no second set to the
 * base.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// A CLR assembly.
	/// </summary>
	internal class SqlAssemblyContext : CodeContext
	{
		public SqlAssemblyContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Assembly)
		{
		}
	}
}
