namespace Devart.SytaTor.FindInvalidObjects.SqlServer.Interfaces
{
	/// <summary>
	/// Reads the object models of a database from the server, for objects whose model cannot be
	/// made from the name alone (triggers, which belong to a table or view).
	/// </summary>
	public interface IDbObjectModelDescriber
	{
		/// <summary>
		/// True once Describe has read a database.
		/// </summary>
		bool ModelsDescribed { get; }

		/// <summary>
		/// Reads the models of the named database.
		/// </summary>
		void Describe(string data);

		/// <summary>
		/// The model with the id, or null.
		/// </summary>
		IDbObjectModel GetDbObjectModel(string UID);
	}
}
