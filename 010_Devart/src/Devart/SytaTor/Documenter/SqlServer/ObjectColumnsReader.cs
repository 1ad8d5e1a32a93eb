using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the views or of the table-valued functions (ColumnsReader for the kind).
	/// </summary>
	internal class ObjectColumnsReader : ColumnsReader
	{
		public ObjectColumnsReader(DbObjectType objectType)
			: base(objectType)
		{
		}
	}
}
