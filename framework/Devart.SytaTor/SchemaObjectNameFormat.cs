namespace Devart.SytaTor
{
	/// <summary>
	/// The parts ISchemaObjectNameConverter.Build joins.
	/// </summary>
	public enum SchemaObjectNameFormat
	{
		/// <summary>
		/// The last part only.
		/// </summary>
		Name,

		/// <summary>
		/// Every part given, joined with dots (schema.name, database.schema.name).
		/// </summary>
		Qualified,

		/// <summary>
		/// The schema and the name (the last two parts), each in brackets.
		/// </summary>
		SchemaAndName,

		/// <summary>
		/// The parts trimmed, each in brackets only where it needs them, joined by dots.
		/// </summary>
		ValidateAndTrim
	}
}
