namespace Devart.Shell
{
	/// <summary>
	/// A document holding text.
	/// </summary>
	public interface ITextDocument : IDocument
	{
		string Text { get; set; }
	}
}
