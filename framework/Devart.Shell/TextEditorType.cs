namespace Devart.Shell
{
	/// <summary>
	/// The kind of text editor ServiceManager.TextEditors makes.
	/// </summary>
	public enum TextEditorType
	{
		/// <summary>
		/// A SQL editor.
		/// </summary>
		Sql,

		/// <summary>
		/// A code editor for script text (before/after scripts of a synchronization).
		/// </summary>
		Scintilla,

		/// <summary>
		/// A SQL editor that shows statements (structured query text).
		/// </summary>
		SqlStructuredQuery
	}
}
