/*
 * Checks that MessageListViewModel passes a user message through the IMarkdownFormatter only when
 * its text holds code. The formatted content is kept across reads, and Reset makes a changed model
 * text be formatted anew. CountingFormatter records each call so the tests can see when formatting
 * happens.
 */
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.ViewModel.Message;
using Xunit;

namespace SytaTor.Tests.Copilot
{
	/// <summary>
	/// The user's messages in the Copilot message list (006).
	/// </summary>
	public class UserMessageViewModelTests
	{
		/// <summary>
		/// Trims the backticks and wraps the rest, so "`select 1`" becomes "&lt;code&gt;select
		/// 1&lt;/code&gt;", and counts every call.
		/// </summary>
		private class CountingFormatter : IMarkdownFormatter
		{
			public int Calls;

			public string Format(string text)
			{
				Calls++;
				return "<code>" + text.Trim('`') + "</code>";
			}
		}

		[Fact]
		public void CodeIsFormattedOnceOverTwoReads()
		{
			var formatter = new CountingFormatter();
			var list = new MessageListViewModel(formatter);
			MessageViewModel message = list.AddUserMessage(new CopilotMessageModel("`select 1`"));

			Assert.Equal("<code>select 1</code>", message.Content);
			Assert.Equal("<code>select 1</code>", message.Content);
			// Two reads but one call: the content is formatted once and then kept.
			Assert.Equal(1, formatter.Calls);
			Assert.False(message.StatusVisible);
		}

		[Fact]
		public void PlainTextIsNotFormatted()
		{
			var formatter = new CountingFormatter();
			var list = new MessageListViewModel(formatter);
			MessageViewModel message = list.AddUserMessage(new CopilotMessageModel("columns of T?"));

			Assert.Equal("columns of T?", message.Content);
			// Text without backticks is shown as it is and never reaches the formatter.
			Assert.Equal(0, formatter.Calls);
		}

		[Fact]
		public void ResetFormatsTheChangedTextAnew()
		{
			var formatter = new CountingFormatter();
			var list = new MessageListViewModel(formatter);
			var model = new CopilotMessageModel("plain");
			MessageViewModel message = list.AddUserMessage(model);
			Assert.Equal("plain", message.Content);

			model.Text = "`select 2`";
			// Only after Reset does the message see the new text; the earlier plain read made no
			// call, so the total stays at one.
			list.Reset();
			Assert.Equal("<code>select 2</code>", message.Content);
			Assert.Equal(1, formatter.Calls);
		}
	}
}
