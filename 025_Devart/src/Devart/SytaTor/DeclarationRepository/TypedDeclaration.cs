using Devart.Shell.Common;

namespace Devart.SytaTor.DeclarationRepository
{
	/// <summary>
	/// A declaration that has a data type: a column, a parameter, a scalar function.
	/// </summary>
	public class TypedDeclaration : Declaration
	{
		public TypedDeclaration(string name, BitSet type, IDeclaration parent, DataTypeInfo dataTypeInfo)
			: base(name, type, parent)
		{
			DataTypeInfo = dataTypeInfo;
		}

		public DataTypeInfo DataTypeInfo { get; private set; }
	}
}
