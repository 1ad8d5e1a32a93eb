using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// OPENROWSET / OPENDATASOURCE: the OLE DB provider.
	/// </summary>
	internal class OpenRowsetContext : CodeContext
	{
		public OpenRowsetContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.SqlServerOleDbProvider)
		{
		}
	}
}
