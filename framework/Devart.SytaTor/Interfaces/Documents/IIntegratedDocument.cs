namespace Devart.SytaTor.Interfaces.Documents
{
	/// <summary>
	/// Marks a document of the product's own tools (monitor, index manager, ...), which the shell
	/// lists among its documents but does not open from or save to a file.
	/// </summary>
	public interface IIntegratedDocument
	{
	}
}
