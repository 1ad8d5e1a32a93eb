using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the tables (ColumnsReader for tables).
	/// </summary>
	internal class TableColumnsReader : ColumnsReader
	{
		public TableColumnsReader()
			: base(DbObjectType.Table)
		{
		}
	}
}
