namespace Devart.Shell
{
	/// <summary>
	/// What closing a document does with its unsaved changes (IDocumentsService.CloseDocument).
	/// </summary>
	public enum SaveOptions
	{
		SaveIfDirty,
		NoSave,
		PromptSave
	}
}
