using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// A data type: the server's own types.
	/// </summary>
	internal class SystemDataTypeContext : DataTypeContext
	{
		public SystemDataTypeContext(CodeContexts anContextType)
			: base(anContextType)
		{
		}
	}
}
