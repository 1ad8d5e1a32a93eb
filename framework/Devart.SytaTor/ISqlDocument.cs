using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// A document holding SQL.
	/// </summary>
	public interface ISqlDocument : ITextDocument
	{
		string Sql { get; set; }
	}
}
