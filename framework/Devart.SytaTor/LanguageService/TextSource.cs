using System.Drawing;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Maps the lexer's positions back to offsets: lines end at '\n', and a '\r' takes no column.
	/// </summary>
	public class TextSource : ITextSource
	{
		private readonly string text;

		public TextSource(string text)
		{
			this.text = text ?? string.Empty;
		}

		public int GetOffset(Point position)
		{
			int offset = 0;
			for (int line = 0; line < position.Y && offset < text.Length; offset++)
			{
				if (text[offset] == '\n')
					line++;
			}
			for (int column = 0; column < position.X && offset < text.Length; offset++)
			{
				if (text[offset] != '\r')
					column++;
			}
			return offset;
		}
	}
}
