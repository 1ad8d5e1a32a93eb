using System;
using System.Windows.Forms;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;

namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
	/// <summary>
	/// The smart tag shown under the caret of an editor: a click puts the script in place of the
	/// header it stands for and moves the caret where the script says.
	/// </summary>
	internal class SmartTagButton : Button
	{
		private readonly TextBoxBase editor;
		private readonly int start;
		private readonly int length;

		public SmartTagButton(TextBoxBase editor, int start, int length, CompletionResult script)
		{
			this.editor = editor;
			this.start = start;
			this.length = length;
			Script = script;
			Text = "Insert Script";
			AutoSize = true;
			TabStop = false;
		}

		public CompletionResult Script { get; private set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			editor.Select(start, length);
			editor.SelectedText = Script.Text;
			editor.Select(start + Script.CaretOffset, 0);
			editor.Focus();
			CaretPopup.Close(this);
		}
	}
}
