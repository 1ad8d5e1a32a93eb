using System.Drawing;

namespace Devart.Shell
{
	/// <summary>
	/// A range of script text, from a start position to an end position (X is the column, Y the
	/// line). Empty is the span of an entry that has no place in a text.
	/// </summary>
	public struct TextSpan
	{
		public static readonly TextSpan Empty = new TextSpan(Point.Empty, Point.Empty);

		private readonly Point start;
		private readonly Point end;

		public TextSpan(Point start, Point end)
		{
			this.start = start;
			this.end = end;
		}

		public TextSpan(int startLine, int startColumn, int endLine, int endColumn)
			: this(new Point(startColumn, startLine), new Point(endColumn, endLine))
		{
		}

		public Point Start
		{
			get { return start; }
		}

		public Point End
		{
			get { return end; }
		}

		public bool IsEmpty
		{
			get { return start == Point.Empty && end == Point.Empty; }
		}

		/// <summary>
		/// The span moved by the given columns and lines.
		/// </summary>
		public TextSpan Shift(int columns, int lines)
		{
			return new TextSpan(new Point(start.X + columns, start.Y + lines), new Point(end.X + columns, end.Y + lines));
		}
	}
}
