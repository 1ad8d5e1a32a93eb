using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	/// <summary>
	/// ALTER TYPE: the server's own data types only.
	/// </summary>
	internal class SqlSystemDataTypeContextLimited : SystemDataTypeContext
	{
		public SqlSystemDataTypeContextLimited(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}
