using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// Right after OPENQUERY(: the linked server.
	/// </summary>
	internal class OpenQueryOpenContext : CodeContext
	{
		public OpenQueryOpenContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.LinkedServer)
		{
		}
	}
}
