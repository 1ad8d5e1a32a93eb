/*
 * Hosts the assistant conversation: a notice strip on top, a read-only transcript, and a prompt
 * box with a Send button at the bottom. The context lives in CopilotModel and is refreshed from
 * the current connection whenever the window becomes visible and before every message. UpdateState
 * runs after each context change and decides the notice and whether input is enabled.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Prompts;
using Devart.SytaTor.Copilot.Resources;
using Devart.SytaTor.Copilot.ViewModel;

namespace Devart.SytaTor.Copilot.View
{
	/// <summary>
	/// The conversation with the assistant. An unlicensed copy sees the licence notice in place of
	/// the conversation.
	/// </summary>
	public class CopilotToolWindow : UserControl
	{
		private readonly IIocContainer container;
		private readonly IUiResources resources;
		private readonly Label noticeLabel;
		private readonly RichTextBox conversationBox;
		private readonly TextBox promptBox;
		private readonly Button sendButton;

		public CopilotToolWindow(IIocContainer container)
		{
			this.container = Argument.VerifyNotNull(container, "container");
			resources = container.Resolve<IUiResources>();

			noticeLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, TextAlign = ContentAlignment.MiddleCenter, Name = "noticeLabel" };
			conversationBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, DetectUrls = true, Name = "conversationBox" };
			// Links in replies are detected by the box and handed to LinkHandler.
			conversationBox.LinkClicked += (sender, e) => container.Resolve<LinkHandler>().Handle(e.LinkText);
			promptBox = new TextBox { Dock = DockStyle.Fill, Name = "promptBox" };
			sendButton = new Button { Dock = DockStyle.Right, Text = resources.SendButton, Name = "sendButton" };
			sendButton.Click += OnSendClick;
			var inputPanel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
			inputPanel.Controls.Add(promptBox);
			inputPanel.Controls.Add(sendButton);
			// Docking is laid out from the last added control back to the first. The notice
			// therefore takes the top and the input panel the bottom, and the transcript, added
			// first, fills what is left. The same rule lets the Right-docked button claim its
			// strip before the prompt box fills the panel.
			Controls.Add(conversationBox);
			Controls.Add(inputPanel);
			Controls.Add(noticeLabel);
			UpdateState();
		}

		/// <summary>
		/// The connection the conversation asks about: the current connection, taken when the
		/// window shows and before each message (TakeCurrentConnection).
		/// </summary>
		public CopilotContext Context
		{
			get
			{
				return container.Resolve<CopilotModel>().Context;
			}
			set
			{
				container.Resolve<CopilotModel>().Context = value;
				// Refreshing here keeps the notice in step with every context change, including
				// the null that is set when no connection is current.
				UpdateState();
			}
		}

		/// <summary>
		/// The notice the window shows (empty when the conversation can start).
		/// </summary>
		public string Notice
		{
			get
			{
				return noticeLabel.Visible ? noticeLabel.Text : string.Empty;
			}
		}

		public string Conversation
		{
			get
			{
				return conversationBox.Text;
			}
		}

		private bool IsLicensed
		{
			get
			{
				return container.Resolve<LicenseManagerModel>().IsLicensed;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				TakeCurrentConnection();
			}
		}

		/// <summary>
		/// Makes the current connection and database (DataConnectionUtils) the context.
		/// </summary>
		private void TakeCurrentConnection()
		{
			IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
			Context = connection == null ? null : new CopilotContext(container, connection, DataConnectionUtils.GetCurrentDatabase());
		}

		private void UpdateState()
		{
			// The licence notice takes precedence over the connection notice, so an unlicensed
			// copy with no connection still shows NotLicensed.
			string notice = !IsLicensed ? resources.NotLicensed : Context == null ? resources.NoConnection : string.Empty;
			noticeLabel.Text = notice;
			noticeLabel.Visible = notice.Length > 0;
			bool canSend = IsLicensed;
			promptBox.Enabled = canSend;
			sendButton.Enabled = canSend;
		}

		private async void OnSendClick(object sender, EventArgs e)
		{
			string prompt = promptBox.Text.Trim();
			if (prompt.Length == 0 || !IsLicensed)
			{
				return;
			}
			// Taking the connection again picks up a connection chosen after the window was shown.
			TakeCurrentConnection();
			container.Resolve<PromptStorage>().Add(prompt);
			promptBox.Clear();
			Append(resources.UserName, prompt);
			// The button is disabled while the reply is awaited, so a second click cannot send
			// another prompt; finally re-enables it whatever the outcome.
			sendButton.Enabled = false;
			try
			{
				string reply = await container.Resolve<CopilotModel>().SendAsync(prompt, CancellationToken.None);
				Append(resources.AssistantName, reply);
			}
			catch (Exception ex)
			{
				// The method is async void, so any failure of the request is caught here and shown
				// as the assistant's message rather than escaping to the message loop.
				Append(resources.AssistantName, ex.Message);
			}
			finally
			{
				sendButton.Enabled = true;
			}
		}

		private void Append(string author, string text)
		{
			conversationBox.AppendText(author + ": " + text + Environment.NewLine);
		}
	}
}
