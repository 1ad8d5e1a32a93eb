/*
 * Lookup editor that limits when its dropdown may open and keeps button presses from opening it.
 * CanShowPopup reads the allowPopup flag, which OnPressButton clears around its own click. With
 * text search off, that click therefore cannot open the list. Focus changes run with a suppress
 * flag so popup values are not accepted while focus moves. Typing is adjusted so Backspace never
 * auto-completes and Home and End never reach the base editor.
 */
namespace LookUpEditors
{
	using System;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Popup;
	using DevExpress.XtraEditors.Registrator;

	using LookUpPopup;

	internal class LimitedLookUpEdit : LookUpEdit
	{
		/// <summary>
		/// True only while the focus handlers run; AcceptPopupValue ignores values during that
		/// time.
		/// </summary>
		private bool suppressAcceptValue;
		private bool popupEnabled;
		private bool textSearchEnabled;
		private bool allowPopup = true;

		public LimitedLookUpEdit()
		{
			SetPopupEnabled(false);
			SetTextSearchEnabled(true);
		}

		protected override bool CanShowPopup
		{
			get
			{
				// A hidden text editor never shows a popup, whatever the other flags say.
				if (Properties.TextEditStyle == TextEditStyles.HideTextEditor)
				{
					return false;
				}
				return IsTextSearchEnabled() ? base.CanShowPopup : base.CanShowPopup && allowPopup;
			}
		}

		public bool IsPopupEnabled()
		{
			return popupEnabled;
		}

		public void SetPopupEnabled(bool value)
		{
			popupEnabled = value;
		}

		public bool IsTextSearchEnabled()
		{
			return textSearchEnabled;
		}

		public void SetTextSearchEnabled(bool value)
		{
			textSearchEnabled = value;
		}

		public int GetDropDownRows()
		{
			return (Properties as LookUpEditProperties).GetDropDownRows();
		}

		public void SetDropDownRows(int rows)
		{
			(Properties as LookUpEditProperties).SetDropDownRows(rows);
		}

		protected override EditorClassInfo EditorClassInfo
		{
			get { return classInfo; }
		}

		protected override PopupBaseForm CreatePopupForm()
		{
			return new ResizablePopupForm(this);
		}

		protected override void ProcessText(KeyPressHelper helper, bool showPopup, char keyChar, bool autoComplete)
		{
			// Auto-complete is turned off for Backspace, so deleting a character does not refill
			// the text just removed.
			base.ProcessText(helper, showPopup, keyChar, keyChar != (char)Keys.Back && autoComplete);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			if (key == Keys.Home || key == Keys.End)
			{
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnClickButton(EditorButtonObjectInfoArgs e)
		{
		}

		protected override void OnPressButton(EditorButtonObjectInfoArgs e)
		{
			// Commits either the open popup's search value or the typed text before the button's
			// click is performed.
			if (IsPopupOpen)
			{
				ProcessPopupAutoSearchValue();
			}
			else
			{
				ParseEditorValue();
			}
			allowPopup = false;
			PerformClick(e.Button);
			allowPopup = true;
		}

		protected override void AcceptPopupValue(object value)
		{
			if (!suppressAcceptValue)
			{
				base.AcceptPopupValue(value);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			suppressAcceptValue = true;
			base.OnLostFocus(e);
			suppressAcceptValue = false;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			suppressAcceptValue = true;
			base.OnGotFocus(e);
			suppressAcceptValue = false;
		}

		private static readonly EditorClassInfo classInfo = new EditorClassInfo("LimitedRepositoryItemLookUpEdit",
			typeof(LookUpEdit), typeof(LookUpEditProperties), typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo), new ButtonEditPainter(), false);
	}
}
