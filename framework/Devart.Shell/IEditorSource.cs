namespace Devart.Shell
{
	/// <summary>
	/// The language source of a code editor (made by ILanguageService.CreateEditorSource); its
	/// moniker names the text it edits.
	/// </summary>
	public interface IEditorSource
	{
		string Moniker { get; set; }
	}
}
