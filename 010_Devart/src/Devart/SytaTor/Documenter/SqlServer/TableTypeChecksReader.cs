namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The check constraints of the user table types (UserTableTypeCheckConstraintsReader).
	/// </summary>
	internal class TableTypeChecksReader : UserTableTypeCheckConstraintsReader
	{
	}
}
