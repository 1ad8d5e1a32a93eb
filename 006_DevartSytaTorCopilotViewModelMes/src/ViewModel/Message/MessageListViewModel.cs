using System.Collections.Generic;
using System.Collections.ObjectModel;

using Devart.SytaTor.Copilot.Data;


namespace Devart.SytaTor.Copilot.ViewModel.Message
{
	/// <summary>
	/// The messages of a conversation, each with its view model.
	/// </summary>
	public class MessageListViewModel
	{
		private readonly IMarkdownFormatter formatter;
		private readonly List<MessageViewModel> messages = new List<MessageViewModel>();

		public MessageListViewModel(IMarkdownFormatter formatter)
		{
			this.formatter = formatter;
		}

		public ReadOnlyCollection<MessageViewModel> Messages => messages.AsReadOnly();

		/// <summary>
		/// Adds a message the user wrote.
		/// </summary>
		public MessageViewModel AddUserMessage(CopilotMessageModel message)
		{
			var viewModel = new UserMessageViewModel(message, formatter);
			messages.Add(viewModel);
			return viewModel;
		}

		/// <summary>
		/// Makes every message compute its content anew (e.g. after the formatting options changed).
		/// </summary>
		public void Reset()
		{
			foreach (MessageViewModel message in messages)
			{
				message.Reset();
			}
		}
	}
}
