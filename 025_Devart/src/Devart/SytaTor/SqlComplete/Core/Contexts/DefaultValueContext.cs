using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The value of a DEFAULT: functions.
	/// </summary>
	internal class DefaultValueContext : CodeContext
	{
		public DefaultValueContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Function | DeclarationType.BuiltInFunction)
		{
		}
	}
}
