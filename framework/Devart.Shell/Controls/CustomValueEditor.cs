using System;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A dialog that edits one value of an option: a whole number when it is given a number,
	/// otherwise a text.
	/// </summary>
	public class CustomValueEditor : Form
	{
		private readonly NumericUpDown numberEdit;
		private readonly TextBox textEdit;
		private bool allowZeroValue = true;

		public CustomValueEditor(object value, string caption)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(260, 80);
			Control edit;
			if (value is string)
			{
				textEdit = new TextBox { Name = "textEdit", Text = (string)value };
				edit = textEdit;
			}
			else
			{
				numberEdit = new NumericUpDown { Name = "valueEdit", Minimum = 0, Maximum = int.MaxValue };
				numberEdit.Value = Math.Max(0, Convert.ToDecimal(value ?? 0));
				edit = numberEdit;
			}
			edit.SetBounds(12, 12, 236, 20);
			Button okButton = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Left = 92, Top = 44 };
			Button cancelButton = new Button { Name = "btCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 173, Top = 44 };
			okButton.Click += delegate
			{
				if (textEdit != null && !allowZeroValue && textEdit.Text.Length == 0)
				{
					DialogResult = DialogResult.None;
				}
			};
			Controls.Add(edit);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// Edits a text, also one with no value yet (null).
		/// </summary>
		public CustomValueEditor(string value, string caption)
			: this((object)(value ?? string.Empty), caption)
		{
		}

		/// <summary>
		/// Whether 0 (or an empty text) may be entered.
		/// </summary>
		public bool AllowZeroValue
		{
			get { return allowZeroValue; }
			set
			{
				allowZeroValue = value;
				if (numberEdit != null)
				{
					numberEdit.Minimum = value ? 0 : 1;
				}
			}
		}

		/// <summary>
		/// The greatest number, or the longest text, that may be entered.
		/// </summary>
		public int MaxValue
		{
			get { return numberEdit != null ? (int)numberEdit.Maximum : textEdit.MaxLength; }
			set
			{
				if (numberEdit != null)
				{
					numberEdit.Maximum = value;
				}
				else
				{
					textEdit.MaxLength = value;
				}
			}
		}

		/// <summary>
		/// Shows the value in the editor.
		/// </summary>
		public void SetCurrentItem(string value)
		{
			if (numberEdit != null)
			{
				numberEdit.Value = Math.Min(numberEdit.Maximum, Math.Max(numberEdit.Minimum, Convert.ToDecimal(value ?? "0")));
			}
			else
			{
				textEdit.Text = value ?? string.Empty;
			}
		}

		/// <summary>
		/// The value entered: an int, or a string.
		/// </summary>
		public object Result
		{
			get { return numberEdit != null ? (object)(int)numberEdit.Value : textEdit.Text; }
		}
	}
}
