using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the table types (class 6).
	/// </summary>
	internal class TableTypeExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public TableTypeExtendedPropertiesReader()
			: base(DbObjectType.UserTableType, Queries.ExtendedPropertiesForTableTypes)
		{
		}
	}
}
