namespace Devart.Shell
{
	/// <summary>
	/// The SQL language support of editors (completion, highlighting); a host may have none.
	/// </summary>
	public interface ILanguageService
	{
		/// <summary>
		/// Attaches the language's source (completion, highlighting) to the editor.
		/// </summary>
		void CreateEditorSource(ICodeEditor editor);
	}
}
