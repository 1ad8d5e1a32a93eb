namespace Devart.Shell.IDE
{
	/// <summary>
	/// Makes the text editors of the GUI host: every editor type is a plain text editor.
	/// </summary>
	internal sealed class TextEditorsService : ITextEditorsService
	{
		public object CreateEditor(TextEditorType type, object parameter)
		{
			return new CodeEditor();
		}
	}
}
