using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A view, qualified by its schema.
	/// </summary>
	internal class ViewContext : CodeContext
	{
		public ViewContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.View | DeclarationType.Schema)
		{
		}
	}
}
