// Replaces DevExpress.XtraEditors.LookUpEdit (DevExpress, which cannot be had here): a drop-down list
// over Properties.DataSource showing DisplayMember; EditValue is the ValueMember of the chosen row.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class LookUpEdit : ComboBox
	{
		private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
		private object pendingValue;
		private object lastValue;
		private bool applyingProperties;
		private object appliedSource;

		public LookUpEdit()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			properties.Changed += delegate { ApplyProperties(); };
		}

		public event EventHandler EditValueChanged;

		/// <summary>
		/// Raised before the list drops down.
		/// </summary>
		public event CancelEventHandler QueryPopUp;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemLookUpEdit Properties
		{
			get { return properties; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get
			{
				if (SelectedIndex < 0)
					return pendingValue;
				return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
			}
			set
			{
				pendingValue = value;
				SelectValue();
				RaiseIfChanged();
			}
		}

		/// <summary>
		/// The index of the chosen row in the data source.
		/// </summary>
		public int ItemIndex
		{
			get { return SelectedIndex; }
			set { SelectedIndex = value; }
		}

		protected override void OnDropDown(EventArgs e)
		{
			CancelEventHandler handler = QueryPopUp;
			if (handler != null)
			{
				CancelEventArgs args = new CancelEventArgs();
				handler(this, args);
				if (args.Cancel)
					return;
			}
			base.OnDropDown(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedIndex >= 0)
				pendingValue = null;
			RaiseIfChanged();
		}

		protected virtual void OnEditValueChanged(EventArgs e)
		{
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(this, e);
		}

		private void RaiseIfChanged()
		{
			// A new list keeps the edit value as DevExpress does: no change is raised for it.
			if (applyingProperties)
				return;
			object value = EditValue;
			if (Equals(value, lastValue))
				return;
			lastValue = value;
			OnEditValueChanged(EventArgs.Empty);
		}

		private void SelectValue()
		{
			if (pendingValue == null)
			{
				SelectedIndex = -1;
				return;
			}
			if (string.IsNullOrEmpty(ValueMember))
				SelectedItem = pendingValue;
			else
				SelectedValue = pendingValue;
			if (SelectedIndex >= 0)
				pendingValue = null;
		}

		private void ApplyProperties()
		{
			object value = EditValue;
			if (!ReferenceEquals(appliedSource, properties.DataSource) || DisplayMember != properties.DisplayMember || ValueMember != properties.ValueMember)
			{
				applyingProperties = true;
				try
				{
					DataSource = null;
					DisplayMember = properties.DisplayMember;
					ValueMember = properties.ValueMember;
					appliedSource = properties.DataSource;
					// A collection that is no list (a dictionary) is bound as the list of its items.
					DataSource = appliedSource is System.Collections.ICollection && !(appliedSource is System.Collections.IList) ? new System.Collections.ArrayList((System.Collections.ICollection)appliedSource) : appliedSource;
					MaxDropDownItems = Math.Max(1, properties.DropDownRows);
					pendingValue = value;
					SelectValue();
				}
				finally
				{
					applyingProperties = false;
				}
			}
		}
	}
}
