using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A column of an index: the columns of the indexed table or view.
	/// </summary>
	internal class IndexColumnContext : CodeContext
	{
		public IndexColumnContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.Column, DeclarationType.Table | DeclarationType.View)
		{
		}
	}
}
