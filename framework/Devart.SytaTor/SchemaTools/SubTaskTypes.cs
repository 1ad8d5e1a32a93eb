namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The step of a schema export that asks for object groups or scripts objects.
	/// </summary>
	public enum SubTaskTypes
	{
		/// <summary>
		/// The objects of the database are read, group by group.
		/// </summary>
		GroupDescription,

		/// <summary>
		/// The scripts of the read objects are written.
		/// </summary>
		ScriptGeneration
	}
}
