using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
	/// <summary>
	/// The data type of a column, a variable or a parameter.
	/// </summary>
	internal class DataTypeContext : CodeContext
	{
		public DataTypeContext(CodeContexts anContextType)
			: base(anContextType, DeclarationType.SystemDataType | DeclarationType.Database, DeclarationType.Schema)
		{
		}
	}
}
