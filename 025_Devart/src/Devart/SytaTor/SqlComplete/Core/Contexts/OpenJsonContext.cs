using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The JSON text of OPENJSON: variables, parameters and columns.
	/// </summary>
	internal class OpenJsonContext : CodeContext
	{
		public OpenJsonContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Column)
		{
		}
	}
}
