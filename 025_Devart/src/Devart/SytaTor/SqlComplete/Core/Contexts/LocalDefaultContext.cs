using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The value given to a variable or a parameter.
	/// </summary>
	internal class LocalDefaultContext : CodeContext
	{
		public LocalDefaultContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Function | DeclarationType.BuiltInFunction)
		{
		}
	}
}
