using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A DEFAULT constraint's value: functions and system variables.
	/// </summary>
	internal class DefaultConstraintContext : CodeContext
	{
		public DefaultConstraintContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Function | DeclarationType.BuiltInFunction | DeclarationType.SystemVariable)
		{
		}
	}
}
