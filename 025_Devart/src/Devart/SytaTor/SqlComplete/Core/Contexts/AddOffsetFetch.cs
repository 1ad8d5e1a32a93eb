using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// OFFSET ... FETCH: the row counts are variables or parameters.
	/// </summary>
	internal class AddOffsetFetch : CodeContext
	{
		public AddOffsetFetch(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Variable | DeclarationType.Parameter)
		{
		}
	}
}
