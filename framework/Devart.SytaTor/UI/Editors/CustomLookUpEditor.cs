/*
 * A fixed-size modal dialog with one LookUpEdit that starts at the given value. The caller fills
 * LookupProperties with the list before showing the dialog and reads Result afterwards. Enter
 * closes it with OK and Escape with Cancel, through AcceptButton and CancelButton.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.UI.Editors
{
	/// <summary>
	/// A dialog that picks one value of an option from a list (LookupProperties gives the list).
	/// </summary>
	public class CustomLookUpEditor : Form
	{
		private readonly LookUpEdit lookUpEdit;

		public CustomLookUpEditor(object value, string caption)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(260, 80);
			lookUpEdit = new LookUpEdit { Name = "lookUpEdit" };
			lookUpEdit.SetBounds(12, 12, 236, 20);
			lookUpEdit.EditValue = value;
			Button okButton = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Left = 92, Top = 44 };
			Button cancelButton = new Button { Name = "btCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 173, Top = 44 };
			Controls.Add(lookUpEdit);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public RepositoryItemLookUpEdit LookupProperties
		{
			get { return lookUpEdit.Properties; }
		}

		/// <summary>
		/// The value picked.
		/// </summary>
		public object Result
		{
			// Returns the edit's current value however the dialog was closed, so the caller checks
			// the DialogResult first.
			get { return lookUpEdit.EditValue; }
		}
	}
}
