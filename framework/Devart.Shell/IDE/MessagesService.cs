/*
 * Shows the host's message boxes plus a custom dialog with arbitrary button texts. The main window
 * and caption are delegates read on every call, so their current values are used; a null owner
 * falls back to the main window. ShowMessage returns the index of the button pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// Message boxes of the GUI host, captioned with the product's name; a box without an owner
	/// belongs to the main window.
	/// </summary>
	internal sealed class MessagesService : IMessagesService
	{
		private readonly Func<IWin32Window> mainWindow;
		private readonly Func<string> caption;

		public MessagesService(Func<IWin32Window> mainWindow, Func<string> caption)
		{
			this.mainWindow = mainWindow;
			this.caption = caption;
		}

		public string DefaultCaption
		{
			get { return caption() ?? string.Empty; }
		}

		public void ShowError(IWin32Window owner, string message)
		{
			MessageBox.Show(Owner(owner), message, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowError(IWin32Window owner, Exception exception)
		{
			// A null exception shows nothing.
			if (exception == null)
			{
				return;
			}
			ShowError(owner, exception.Message);
		}

		public void ShowWarning(IWin32Window owner, string message)
		{
			MessageBox.Show(Owner(owner), message, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public void ShowInformation(IWin32Window owner, string message)
		{
			MessageBox.Show(Owner(owner), message, DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public bool AskQuestion(IWin32Window owner, string question)
		{
			return MessageBox.Show(Owner(owner), question, DefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public int ShowMessage(IWin32Window owner, string message, string caption, string[] buttons, int defaultButton, int cancelButton, MessageIcon icon)
		{
			using (Form form = new Form())
			{
				form.Text = string.IsNullOrEmpty(caption) ? DefaultCaption : caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ShowInTaskbar = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size(420, 140);

				Label text = new Label();
				text.Text = message;
				text.Location = new Point(12, 12);
				text.Size = new Size(396, 80);
				form.Controls.Add(text);

				// Starts as cancelButton, so closing the dialog without clicking a button returns
				// cancelButton.
				int result = cancelButton;
				int right = form.ClientSize.Width - 12;
				string[] texts = buttons ?? new string[0];
				// Buttons are placed from the last to the first, each ending 8 pixels left of the
				// one after it. With {"Yes","No"} in the 420-wide form, "No" (80 wide) sits at x
				// 328 and "Yes" at x 240, both at y 102.
				for (int i = texts.Length - 1; i >= 0; i--)
				{
					// The loop variable is copied so that each click handler keeps its own index;
					// capturing i directly would give every handler the value i has after the
					// loop.
					int index = i;
					Button button = new Button();
					button.Text = texts[i];
					// At least 80 pixels wide, or the measured text width plus 20 if that is
					// larger.
					button.Size = new Size(Math.Max(80, TextRenderer.MeasureText(texts[i], button.Font).Width + 20), 26);
					button.Location = new Point(right - button.Width, form.ClientSize.Height - 38);
					right = button.Left - 8;
					button.Click += delegate { result = index; form.DialogResult = DialogResult.OK; };
					form.Controls.Add(button);
					// An index outside the array sets no accept or cancel button; a null array
					// shows no buttons and returns cancelButton.
					if (i == defaultButton)
					{
						form.AcceptButton = button;
					}
					if (i == cancelButton)
					{
						form.CancelButton = button;
					}
				}
				form.ShowDialog(Owner(owner));
				return result;
			}
		}

		private IWin32Window Owner(IWin32Window owner)
		{
			return owner ?? mainWindow();
		}
	}
}
