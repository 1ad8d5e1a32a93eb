using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// OPENQUERY: the linked server the query runs on.
	/// </summary>
	internal class OpenQueryContext : CodeContext
	{
		public OpenQueryContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.LinkedServer)
		{
		}
	}
}
