namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the schema tools (Generate Scripts, Execute Script).
	/// </summary>
	public static class SchemaToolsSR
	{
		/// <summary>
		/// The database choice that keeps the database the script itself names.
		/// </summary>
		public static string AsInScript { get { return "<as in script>"; } }
	}
}
