namespace Devart.Shell
{
	/// <summary>
	/// A text editor control made by ServiceManager.TextEditors: its text, whether it can be
	/// edited, and named options (e.g. "GutterVisible") that an editor may or may not support.
	/// </summary>
	public interface ICodeEditor
	{
		string Text { get; set; }

		bool ReadOnly { get; set; }

		bool IsPropertySupported(string name);

		/// <summary>
		/// Sets a named option; only names IsPropertySupported accepts.
		/// </summary>
		void SetProperty(string name, object value);
	}
}
