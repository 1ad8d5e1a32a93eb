using System.Drawing;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// The text a token source reads.
	/// </summary>
	public interface ITextSource
	{
		/// <summary>
		/// The offset in the text of a token position (X = column, Y = line, both from 0).
		/// </summary>
		int GetOffset(Point position);
	}
}
