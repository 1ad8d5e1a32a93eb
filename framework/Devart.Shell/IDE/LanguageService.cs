namespace Devart.Shell.IDE
{
	/// <summary>
	/// The GUI host's language service (ILanguageService): attaches a plain source to an editor.
	/// </summary>
	internal sealed class LanguageService : ILanguageService
	{
		public void CreateEditorSource(ICodeEditor editor)
		{
			Guard.ArgumentNotNull(editor, "editor");
			editor.EditorSource = new EditorSource();
		}
	}
}
