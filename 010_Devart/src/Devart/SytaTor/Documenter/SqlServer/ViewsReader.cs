using SqlServerDmv;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The views of the database (the DMV ViewReader).
	/// </summary>
	internal class ViewsReader : ViewReader
	{
	}
}
