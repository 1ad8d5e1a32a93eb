using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// Shows the command line a <see cref="CmdEditorBuilderModel"/> builds, to copy it or save it
	/// as a batch file.
	/// </summary>
	public class CmdSettingsEditorForm : Form
	{
		private CmdEditorBuilderModel model;
		private readonly TextBox textBox;

		public CmdSettingsEditorForm(CmdEditorBuilderModel model, int imageId, string caption)
			: this((Devart.Shell.IIocContainer)null, imageId, caption)
		{
			Initialize(model);
		}

		/// <summary>
		/// A form whose model a builder gives later (Initialize).
		/// </summary>
		public CmdSettingsEditorForm(Devart.Shell.IIocContainer container, int imageId, string caption)
		{
			Text = caption;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(560, 220);

			textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, WordWrap = true };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			Button saveButton = new Button { Text = "Save..." };
			Button copyButton = new Button { Text = "Copy" };
			copyButton.Click += (sender, e) => Clipboard.SetText(CommandText);
			saveButton.Click += (sender, e) => SaveToFile();
			buttons.Controls.Add(closeButton);
			buttons.Controls.Add(saveButton);
			buttons.Controls.Add(copyButton);
			Controls.Add(textBox);
			Controls.Add(buttons);
			CancelButton = closeButton;
		}

		/// <summary>
		/// Shows the command line of the builder's model.
		/// </summary>
		public void Initialize(CmdEditorBuilder builder)
		{
			Initialize(builder.EditorModel);
		}

		private void Initialize(CmdEditorBuilderModel editorModel)
		{
			model = editorModel;
			RefreshCommandText();
		}

		/// <summary>
		/// The help topic of the form.
		/// </summary>
		public void SetHelpKeyword(string helpKeyword)
		{
			HelpKeyword = helpKeyword;
		}

		public string HelpKeyword { get; private set; }

		/// <summary>
		/// The command line as shown.
		/// </summary>
		public string CommandText
		{
			get { return textBox.Text; }
		}

		/// <summary>
		/// Builds the command line again from the model.
		/// </summary>
		public void RefreshCommandText()
		{
			textBox.Text = model.GetCmdText() ?? string.Empty;
		}

		private void SaveToFile()
		{
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Batch files (*.bat)|*.bat|All files (*.*)|*.*", OverwritePrompt = true })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					File.WriteAllText(dialog.FileName, CommandText + Environment.NewLine);
				}
			}
		}
	}
}
