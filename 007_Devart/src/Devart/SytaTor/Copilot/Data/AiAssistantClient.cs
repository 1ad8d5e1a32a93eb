/*
 * Sends a chat turn to the assistant service as one JSON POST and turns the JSON answer into a
 * ChatResponse. CompleteAsync builds the body with BuildRequest on the caller's thread, then sends
 * it and reads the answer on a pool thread. ReadResponse accepts either a plain reply or a tool
 * call with its name and string arguments. Both helpers are static and internal, so they can be
 * used without a network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Copilot.Data.Chat;
using Newtonsoft.Json.Linq;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// Talks to the assistant service: posts the conversation and the tools as JSON, reads the
	/// reply or the tool call it answers with.
	/// </summary>
	public class AiAssistantClient
	{
		private readonly Uri address;

		public AiAssistantClient(Uri address)
		{
			if (address == null)
			{
				throw new ArgumentNullException(nameof(address));
			}
			this.address = address;
		}

		public Uri Address
		{
			get
			{
				return address;
			}
		}

		public Task<ChatResponse> CompleteAsync(IEnumerable<ChatMessage> messages, IEnumerable<ICopilotChatTool> tools, CancellationToken cancellationToken)
		{
			// The body is built before Task.Run, so the messages and tools are enumerated on the
			// caller's thread. An error there throws at once instead of faulting the returned
			// task.
			string request = BuildRequest(messages, tools).ToString(Newtonsoft.Json.Formatting.None);
			return Task.Run(() =>
			{
				// The token is checked only before the request starts. Once the POST is sent, the
				// call runs until it gets the answer or an error.
				cancellationToken.ThrowIfCancellationRequested();
				var webRequest = (HttpWebRequest)WebRequest.Create(address);
				webRequest.Method = "POST";
				webRequest.ContentType = "application/json; charset=utf-8";
				// A null Proxy makes the request connect directly and skip any system proxy.
				webRequest.Proxy = null;
				byte[] body = Encoding.UTF8.GetBytes(request);
				using (Stream stream = webRequest.GetRequestStream())
				{
					stream.Write(body, 0, body.Length);
				}
				// A non-success HTTP status makes GetResponse throw a WebException, which faults
				// the returned task.
				using (var response = (HttpWebResponse)webRequest.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					return ReadResponse(JObject.Parse(reader.ReadToEnd()));
				}
			}, cancellationToken);
		}

		/// <summary>
		/// Each message becomes an object with role, content and name, where name is written as
		/// null when it is absent. Null tools give an empty "tools" array, and a parameter without
		/// Enum gets "enum": null.
		/// </summary>
		internal static JObject BuildRequest(IEnumerable<ChatMessage> messages, IEnumerable<ICopilotChatTool> tools)
		{
			return new JObject(
				new JProperty("messages", new JArray(messages.Select(message => new JObject(
					new JProperty("role", message.Role),
					new JProperty("content", message.Content),
					new JProperty("name", message.Name))))),
				new JProperty("tools", new JArray((tools ?? Enumerable.Empty<ICopilotChatTool>()).Select(tool => new JObject(
					new JProperty("name", tool.Name),
					new JProperty("description", tool.Description),
					new JProperty("parameters", new JArray(tool.Parameters.Select(parameter => new JObject(
						new JProperty("name", parameter.Name),
						new JProperty("description", parameter.Description),
						new JProperty("required", parameter.IsRequired),
						new JProperty("enum", parameter.Enum == null ? null : new JArray(parameter.Enum)))))))))));
		}

		/// <summary>
		/// A missing reply gives a null Reply. ToolName and ToolArguments are set only when
		/// toolCall is an object. If arguments is missing or not an object, ToolArguments stays an
		/// empty dictionary. Scalar argument values are stored as their text.
		/// </summary>
		internal static ChatResponse ReadResponse(JObject response)
		{
			var result = new ChatResponse { Reply = (string)response["reply"] };
			var toolCall = response["toolCall"] as JObject;
			if (toolCall != null)
			{
				result.ToolName = (string)toolCall["name"];
				result.ToolArguments = new Dictionary<string, string>();
				var arguments = toolCall["arguments"] as JObject;
				if (arguments != null)
				{
					foreach (JProperty argument in arguments.Properties())
					{
						result.ToolArguments[argument.Name] = (string)argument.Value;
					}
				}
			}
			return result;
		}
	}
}
