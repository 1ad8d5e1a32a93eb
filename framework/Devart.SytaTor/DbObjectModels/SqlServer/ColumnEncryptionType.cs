namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// sys.columns.encryption_type (Always Encrypted).
	/// </summary>
	public enum ColumnEncryptionType
	{
		None = 0,
		Deterministic = 1,
		Randomized = 2
	}
}
