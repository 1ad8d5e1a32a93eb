// Replaces DevExpress.XtraEditors.ButtonEdit (DevExpress, which cannot be had here): a text editor
// showing the buttons of Properties.Buttons at its right; a click raises ButtonClick.
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ButtonEdit : TextEdit
	{
		public event ButtonPressedEventHandler ButtonClick;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties
		{
			get { return (RepositoryItemButtonEdit)base.Properties; }
		}

		protected override RepositoryItemTextEdit CreateProperties()
		{
			return new RepositoryItemButtonEdit();
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			RepositoryItemButtonEdit buttonProperties = Properties;
			if (buttonProperties == null)
				return;
			if (buttonProperties.TextEditStyle != TextEditStyles.Standard)
				ReadOnly = true;
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				if (Controls[i].Tag is EditorButton)
				{
					Control old = Controls[i];
					Controls.RemoveAt(i);
					old.Dispose();
				}
			}
			foreach (EditorButton editorButton in buttonProperties.Buttons)
			{
				if (!editorButton.Visible)
					continue;
				// Each visible button is a plain 22-pixel button that shows only DisplayText, so a
				// glyph kind such as Ellipsis shows no glyph. DevExpress draws the glyph of each
				// button's Kind.
				Button button = new Button();
				button.Tag = editorButton;
				button.Text = editorButton.DisplayText;
				button.Enabled = editorButton.Enabled;
				button.Dock = DockStyle.Right;
				button.Width = 22;
				button.Cursor = Cursors.Default;
				button.Click += delegate { PerformClick(editorButton); };
				Controls.Add(button);
			}
		}

		/// <summary>
		/// Raises ButtonClick for the given button.
		/// </summary>
		public void PerformClick(EditorButton button)
		{
			OnClickButton(new ButtonPressedEventArgs(button));
		}

		protected virtual void OnClickButton(ButtonPressedEventArgs e)
		{
			ButtonPressedEventHandler handler = ButtonClick;
			if (handler != null)
				handler(this, e);
		}
	}
}
