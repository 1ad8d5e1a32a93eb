namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a synchronization result was made for: a database (the script file is opened where it
	/// is) or a schema (the script comes through a temporary file).
	/// </summary>
	public enum SynchronizeType
	{
		Database,
		Schema,

		/// <summary>
		/// The synchronization script is run against the target.
		/// </summary>
		ExecuteSql,

		/// <summary>
		/// The changes are run on the target (ExecuteSql).
		/// </summary>
		Sync = ExecuteSql,
		Execute = ExecuteSql,
		Synchronize = ExecuteSql,

		/// <summary>
		/// The synchronization script is written to a file.
		/// </summary>
		Sql,

		/// <summary>
		/// The same as Sql: the script is written to a file.
		/// </summary>
		Script = Sql,
		File = Sql
	}
}
