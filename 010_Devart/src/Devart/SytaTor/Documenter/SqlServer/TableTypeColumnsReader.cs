using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the user table types (ColumnsReader for table types).
	/// </summary>
	internal class TableTypeColumnsReader : ColumnsReader
	{
		public TableTypeColumnsReader()
			: base(DbObjectType.UserTableType)
		{
		}
	}
}
