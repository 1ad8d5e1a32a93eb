namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// What a generated script creates.
	/// </summary>
	public enum ScriptType
	{
		/// <summary>
		/// The objects (and data) of a database.
		/// </summary>
		Database
	}
}
