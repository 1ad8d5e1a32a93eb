namespace Devart.SytaTor.Controls
{
	using System;
	using DevExpress.XtraEditors;

	/// <summary>
	/// A drop-down list whose items are grouped under <see cref="ComboBoxGroupItem"/> captions; a
	/// caption is never the selected item: choosing one selects the first item of its group.
	/// </summary>
	public class ComboBoxGroupEdit : ComboBoxEdit
	{
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (this.SelectedItem is ComboBoxGroupItem)
			{
				int next = this.SelectedIndex + 1;
				this.SelectedIndex = next < this.Items.Count && !(this.Items[next] is ComboBoxGroupItem) ? next : -1;
				return;
			}
			base.OnSelectedIndexChanged(e);
		}
	}
}
