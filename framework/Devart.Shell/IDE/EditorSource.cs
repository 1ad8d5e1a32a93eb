namespace Devart.Shell.IDE
{
	/// <summary>
	/// The language source the GUI host attaches to its editors: the moniker only, as the host
	/// has no SQL completion or highlighting.
	/// </summary>
	internal sealed class EditorSource : IEditorSource
	{
		public string Moniker { get; set; }
	}
}
