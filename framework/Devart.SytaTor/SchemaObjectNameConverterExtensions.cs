namespace Devart.SytaTor
{
	/// <summary>
	/// Short forms of ISchemaObjectNameConverter's members.
	/// </summary>
	public static class SchemaObjectNameConverterExtensions
	{
		/// <summary>
		/// The parts of a qualified name, unquoted and trimmed ("[dbo].[Orders]" gives dbo, Orders).
		/// </summary>
		public static string[] Split(this ISchemaObjectNameConverter converter, string name)
		{
			return converter.Split(name, true, true);
		}
	}
}
