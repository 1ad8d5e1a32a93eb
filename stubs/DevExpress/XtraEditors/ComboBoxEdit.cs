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
		private string lastText = string.Empty;
		private object pendingItem;
		private bool hasPendingItem;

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

		/// <summary>
		/// An item selected while Properties are in an update (BeginUpdate) is kept and selected
		/// when the update ends and the list holds the new items.
		/// </summary>
		public new object SelectedItem
		{
			get { return hasPendingItem ? pendingItem : base.SelectedItem; }
			set
			{
				if (properties.IsUpdating)
				{
					pendingItem = value;
					hasPendingItem = true;
					return;
				}
				base.SelectedItem = value;
			}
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

		/// <summary>
		/// Without a text editor (a drop-down list) the text selects the item of that text, or
		/// none; as with DevExpress, every change of the text raises TextChanged.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (DropDownStyle == ComboBoxStyle.DropDownList)
				{
					int index = string.IsNullOrEmpty(value) ? -1 : FindStringExact(value);
					if (SelectedIndex != index)
						SelectedIndex = index;
				}
				else
				{
					base.Text = value;
				}
				RaiseTextChangedIfChanged();
			}
		}

		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			ChangingEventHandler handler = EditValueChanging;
			if (handler != null && !properties.IsLockEvents)
				handler(this, e);
		}

		protected virtual void OnEditValueChanged(EventArgs e)
		{
			EventHandler handler = EditValueChanged;
			if (handler != null && !properties.IsLockEvents)
				handler(this, e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			RaiseTextChangedIfChanged();
			RaiseIfChanged();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			lastText = base.Text;
			base.OnTextChanged(e);
			RaiseIfChanged();
		}

		private void RaiseTextChangedIfChanged()
		{
			string text = SelectedIndex >= 0 || DropDownStyle != ComboBoxStyle.DropDownList ? base.Text : string.Empty;
			if (!string.Equals(text, lastText, StringComparison.Ordinal))
				OnTextChanged(EventArgs.Empty);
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
			hasPendingItem = false;
			pendingItem = null;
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
			MaxDropDownItems = System.Math.Max(1, System.Math.Min(100, properties.DropDownRows));
			DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			if (selected != null && Items.Contains(selected))
				base.SelectedItem = selected;
		}
	
		/// <summary>
		/// The size that shows the whole text.
		/// </summary>
		public System.Drawing.Size CalcBestSize()
		{
			System.Drawing.Size text = TextRenderer.MeasureText(Text ?? string.Empty, Font);
			return new System.Drawing.Size(text.Width + SystemInformation.VerticalScrollBarWidth + 8, Height);
		}
}
}
