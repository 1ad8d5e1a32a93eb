namespace Devart.Shell
{
	/// <summary>
	/// Makes text editor controls (ServiceManager.TextEditors); the control made implements
	/// ICodeEditor.
	/// </summary>
	public interface ITextEditorsService
	{
		object CreateEditor(TextEditorType type, object parameter);
	}
}
