// Replaces DevExpress.XtraEditors.ComboBoxEdit (DevExpress, which cannot be had here): a ComboBox
// listing Properties.Items; its EditValue is the selected item (or the typed text).
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ComboBoxEdit : ComboBox
	{
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
		private object lastValue;

		public ComboBoxEdit()
		{
			properties.Changed += delegate { ApplyProperties(); };
		}

		public event ChangingEventHandler EditValueChanging;

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemComboBox Properties
		{
			get { return properties; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get
			{
				if (SelectedIndex >= 0)
					return SelectedItem;
				return string.IsNullOrEmpty(Text) ? null : Text;
			}
			set
			{
				if (Equals(EditValue, value))
					return;
				ChangingEventArgs e = new ChangingEventArgs(EditValue, value);
				OnEditValueChanging(e);
				if (e.Cancel)
					return;
				int index = e.NewValue == null ? -1 : Items.IndexOf(e.NewValue);
				if (index >= 0 || e.NewValue == null)
				{
					SelectedIndex = index;
					if (index < 0)
						Text = string.Empty;
				}
				else
				{
					SelectedIndex = -1;
					Text = Convert.ToString(e.NewValue);
				}
				RaiseIfChanged();
			}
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

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			RaiseIfChanged();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			RaiseIfChanged();
		}

		private void RaiseIfChanged()
		{
			object value = EditValue;
			if (Equals(value, lastValue))
				return;
			lastValue = value;
			OnEditValueChanged(EventArgs.Empty);
		}

		private void ApplyProperties()
		{
			object selected = SelectedItem;
			BeginUpdate();
			try
			{
				Items.Clear();
				foreach (object item in properties.Items)
					Items.Add(item);
			}
			finally
			{
				EndUpdate();
			}
			DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			Enabled = Enabled;
			if (selected != null && Items.Contains(selected))
				SelectedItem = selected;
		}
	}
}
