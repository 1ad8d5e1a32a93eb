namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
	/// <summary>
	/// A generated text and where the caret goes in it.
	/// </summary>
	internal class CompletionResult
	{
		public CompletionResult(string text, int caretOffset)
		{
			Text = text;
			CaretOffset = caretOffset;
		}

		public string Text { get; private set; }

		public int CaretOffset { get; private set; }
	}
}
