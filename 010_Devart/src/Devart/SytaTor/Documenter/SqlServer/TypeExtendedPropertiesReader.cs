using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the user types (class 6).
	/// </summary>
	internal class TypeExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public TypeExtendedPropertiesReader()
			: base(DbObjectType.DataType, Queries.ExtendedPropertiesForUserTypes2005)
		{
		}
	}
}
