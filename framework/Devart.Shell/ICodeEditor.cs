namespace Devart.Shell
{
	/// <summary>
	/// A text editor control made by ServiceManager.TextEditors: its text, whether it can be
	/// edited, and named options (e.g. "GutterVisible") that an editor may or may not support.
	/// </summary>
	public interface ICodeEditor : ITextEditor, ICommandTarget
	{
		string Text { get; set; }

		bool ReadOnly { get; set; }

		bool IsPropertySupported(string name);

		/// <summary>
		/// Sets a named option; only names IsPropertySupported accepts.
		/// </summary>
		void SetProperty(string name, object value);

		/// <summary>
		/// The value of a named option; null for a name IsPropertySupported refuses.
		/// </summary>
		object GetProperty(string name);

		/// <summary>
		/// The language source attached by ILanguageService.CreateEditorSource; null before.
		/// </summary>
		IEditorSource EditorSource { get; set; }
	}
}
