namespace Devart.Shell
{
	/// <summary>
	/// A document that makes the controls of its views.
	/// </summary>
	public interface IDocumentViewProvider
	{
		IDocumentViewControl CreateViewControl(IDocumentView view);
	}
}
