using System.Drawing;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// One token of a script: its text, type (a SqlTokenType value) and where it starts and ends
	/// (X = column, Y = line, both from 0; End is the position of the last character).
	/// </summary>
	public class SqlToken
	{
		public SqlToken(string text, int type, Point start, Point end)
		{
			Text = text;
			Type = type;
			Start = start;
			End = end;
		}

		public string Text { get; private set; }

		public int Type { get; private set; }

		public Point Start { get; private set; }

		public Point End { get; private set; }
	}
}
