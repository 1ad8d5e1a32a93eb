using System;

using Devart.SytaTor.Copilot.Data;


namespace Devart.SytaTor.Copilot.ViewModel.Message
{
	/// <summary>
	/// The view model of one message of the conversation.
	/// </summary>
	public abstract class MessageViewModel
	{
		private readonly CopilotMessageModel message;
		private readonly IMarkdownFormatter formatter;
		private readonly string status;

		protected MessageViewModel(CopilotMessageModel message, IMarkdownFormatter formatter, string status)
		{
			if (message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}
			this.message = message;
			this.formatter = formatter;
			this.status = status;
		}

		/// <summary>
		/// The message's own text.
		/// </summary>
		public string Text => message.Text;

		public virtual string Status => status;

		public virtual bool StatusVisible => !String.IsNullOrEmpty(status);

		/// <summary>
		/// What the message view shows.
		/// </summary>
		public virtual string Content => Text;

		/// <summary>
		/// Drops what was computed from the text, so that the next read computes it anew.
		/// </summary>
		public virtual void Reset()
		{
		}

		protected IMarkdownFormatter GetFormatter()
		{
			if (formatter == null)
			{
				throw new InvalidOperationException("The message has no formatter.");
			}
			return formatter;
		}
	}
}
