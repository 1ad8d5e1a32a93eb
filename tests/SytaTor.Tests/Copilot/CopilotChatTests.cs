using System;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;
using Xunit;

namespace SytaTor.Tests.Copilot
{
	/// <summary>
	/// The SQL Server Copilot's conversation (007) behind its licence check: the model sends the
	/// message and the tools to the Copilot service stand-in, runs the tool call it answers with on
	/// the SQL Server stand-in and hands the result back.
	/// </summary>
	[Collection("ServiceManager")]
	public class CopilotChatTests
	{
		[Fact]
		public void ToolCallIsRunAndTheReplyReturned()
		{
			string dataFile = CopilotFiles.Copy("copilot.standin");
			string[] requests = CopilotFiles.WithService(CopilotFiles.Copy("chat.copilot"), () => CopilotFiles.WithHost(container =>
			{
				CopilotModel model = container.Resolve<CopilotModel>();
				model.Clear();
				model.Context = new CopilotContext(container, CopilotFiles.Connect(dataFile), null);

				string reply = model.SendAsync("columns of T?", CancellationToken.None).Result;

				Assert.Equal("T has the columns id and name.", reply);
				Assert.Equal(new[] { ChatMessage.UserRole, ChatMessage.ToolRole, ChatMessage.AssistantRole }, model.Messages.Select(m => m.Role));
			}));
			Assert.Equal(2, requests.Length);
			Assert.Contains("\"Columns\"", requests[0]);
			Assert.Contains("dbo.T.id", requests[1]);
		}

		[Fact]
		public void UnsetServiceAddressIsAnError()
		{
			string savedAddress = Environment.GetEnvironmentVariable(AiAssistantClientFactory.AddressVariable);
			Environment.SetEnvironmentVariable(AiAssistantClientFactory.AddressVariable, null);
			try
			{
				Assert.Throws<InvalidOperationException>(() => new AiAssistantClientFactory().CreateClient());
			}
			finally
			{
				Environment.SetEnvironmentVariable(AiAssistantClientFactory.AddressVariable, savedAddress);
			}
		}
	}
}
