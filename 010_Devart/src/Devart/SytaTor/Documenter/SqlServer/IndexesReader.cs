namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The indexes and keys of the tables (TableIndexesConstraintsReader).
	/// </summary>
	internal class IndexesReader : TableIndexesConstraintsReader
	{
	}
}
