namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A statement (a batch) of a script: its text and the offset in the script where it starts.
	/// </summary>
	public class SqlStatement
	{
		public SqlStatement(string text, int offset)
		{
			Text = text;
			Offset = offset;
		}

		public string Text { get; }

		public int Offset { get; }
	}
}
