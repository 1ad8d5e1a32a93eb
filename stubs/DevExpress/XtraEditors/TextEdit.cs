// Replaces DevExpress.XtraEditors.TextEdit (DevExpress, which cannot be had here): a TextBox whose
// EditValue is the value set or typed, with EditValueChanging (cancellable) and EditValueChanged.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : TextBox
	{
		private readonly RepositoryItemTextEdit properties;
		private object editValue;
		private bool settingText;

		public TextEdit()
		{
			properties = CreateProperties();
			properties.Changed += delegate { ApplyProperties(); };
			ApplyProperties();
		}

		public event ChangingEventHandler EditValueChanging;

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemTextEdit Properties
		{
			get { return properties; }
		}

		[Bindable(true)]
		public virtual object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				ChangingEventArgs e = new ChangingEventArgs(editValue, value);
				OnEditValueChanging(e);
				if (e.Cancel)
				{
					ShowValue();
					return;
				}
				editValue = e.NewValue;
				ShowValue();
				OnEditValueChanged(EventArgs.Empty);
			}
		}

		protected virtual RepositoryItemTextEdit CreateProperties()
		{
			return new RepositoryItemTextEdit();
		}

		protected virtual void ApplyProperties()
		{
			ReadOnly = properties.ReadOnly;
			// A MaxLength of 0 or less caps input at 32767 characters, the TextBox default, while
			// in DevExpress 0 means no limit.
			MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
			BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
		}

		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			ChangingEventHandler handler = EditValueChanging;
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnEditValueChanged(EventArgs e)
		{
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(this, e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (!settingText)
			{
				// Typed text becomes the edit value.
				string text = Text;
				if (!Equals(editValue == null ? string.Empty : Convert.ToString(editValue), text))
				{
					ChangingEventArgs changing = new ChangingEventArgs(editValue, text);
					OnEditValueChanging(changing);
					if (changing.Cancel)
					{
						ShowValue();
						return;
					}
					editValue = text;
					base.OnTextChanged(e);
					OnEditValueChanged(EventArgs.Empty);
					return;
				}
			}
			base.OnTextChanged(e);
		}

		private void ShowValue()
		{
			// NullText is written into Text here whenever EditValue is null, and a DBNull value
			// shows as empty text; DevExpress shows NullText for DBNull too and never makes it the
			// editor's text.
			string text = editValue == null ? (properties.NullText ?? string.Empty) : Convert.ToString(editValue);
			if (Text == text)
				return;
			settingText = true;
			try
			{
				Text = text;
			}
			finally
			{
				settingText = false;
			}
		}

		private ErrorProvider errorProvider;

		/// <summary>
		/// The error shown by an icon beside the editor; empty or null shows none.
		/// </summary>
		public string ErrorText
		{
			get { return errorProvider == null ? string.Empty : errorProvider.GetError(this); }
			set
			{
				if (errorProvider == null)
				{
					if (string.IsNullOrEmpty(value))
						return;
					errorProvider = new ErrorProvider();
				}
				errorProvider.SetError(this, value ?? string.Empty);
			}
		}
	}
}
