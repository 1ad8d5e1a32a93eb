namespace Devart.SytaTor.Interfaces.SchemaTools
{
	/// <summary>
	/// Restores a database from a script of it (e.g. one that Generate Scripts wrote).
	/// </summary>
	public interface IRestore
	{
		/// <summary>
		/// Runs the script file's batches on the connection, in database (null: the database the
		/// script itself names); returns the number of batches run.
		/// </summary>
		int Restore(IDataConnectionSupport connectionSupport, string database, string fileName);
	}
}
