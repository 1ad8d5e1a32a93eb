namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// How a schema export lays out its script.
	/// </summary>
	public enum SchemaExportMode
	{
		/// <summary>
		/// One script holding every object and its data.
		/// </summary>
		Single
	}
}
