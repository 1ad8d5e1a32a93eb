using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.ComponentModel;
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// The conversation with the assistant: sends the messages with the provider's tools, runs
	/// the tool calls the assistant answers with and hands their results back, until it replies.
	/// </summary>
	public abstract class CopilotModel
	{
		/// <summary>
		/// The most tool calls one message may lead to.
		/// </summary>
		public const int MaxToolCalls = 8;

		private readonly AiAssistantClientFactory clientFactory;
		private readonly List<ChatMessage> messages = new List<ChatMessage>();

		protected CopilotModel(AiAssistantClientFactory clientFactory)
		{
			this.clientFactory = Argument.VerifyNotNull(clientFactory, "clientFactory");
		}

		/// <summary>
		/// The connection the tools read; set by the window.
		/// </summary>
		public CopilotContext Context { get; set; }

		public ReadOnlyCollection<ChatMessage> Messages
		{
			get
			{
				return messages.AsReadOnly();
			}
		}

		protected abstract IEnumerable<ICopilotChatTool> GetTools();

		/// <summary>
		/// Sends the user's message and returns the assistant's reply.
		/// </summary>
		public async Task<string> SendAsync(string text, CancellationToken cancellationToken)
		{
			messages.Add(new ChatMessage(ChatMessage.UserRole, text));
			List<ICopilotChatTool> tools = Context == null ? new List<ICopilotChatTool>() : GetTools().ToList();
			AiAssistantClient client = clientFactory.CreateClient();
			for (int calls = 0; ; calls++)
			{
				ChatResponse response = await client.CompleteAsync(messages, tools, cancellationToken);
				if (!response.IsToolCall)
				{
					messages.Add(new ChatMessage(ChatMessage.AssistantRole, response.Reply ?? string.Empty));
					return response.Reply ?? string.Empty;
				}
				if (calls >= MaxToolCalls)
				{
					throw new InvalidOperationException("The assistant called tools more than " + MaxToolCalls + " times.");
				}
				ICopilotChatTool tool = tools.FirstOrDefault(t => string.Equals(t.Name, response.ToolName, StringComparison.OrdinalIgnoreCase));
				string result;
				if (tool == null)
				{
					result = "Unknown tool: " + response.ToolName;
				}
				else
				{
					try
					{
						result = await tool.InvokeAsync(new ParametersMap(response.ToolArguments), cancellationToken);
					}
					catch (Exception ex) when (!(ex is OperationCanceledException))
					{
						result = "Error: " + ex.Message;
					}
				}
				messages.Add(new ChatMessage(ChatMessage.ToolRole, result, response.ToolName));
			}
		}

		/// <summary>
		/// Starts a new conversation.
		/// </summary>
		public void Clear()
		{
			messages.Clear();
		}
	}
}
