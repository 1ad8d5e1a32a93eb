// Replaces DevExpress.XtraEditors.CheckEdit (DevExpress, which cannot be had here): a CheckBox whose
// caption comes from Properties.Caption and whose EditValue is its checked state; a click can be
// cancelled in EditValueChanging; check editors with the same RadioGroupIndex act as radio buttons.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class CheckEdit : CheckBox
	{
		private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

		public CheckEdit()
		{
			properties.Changed += delegate { ApplyProperties(); };
			AutoCheck = false;
		}

		/// <summary>
		/// An editor of a grid cell, sharing the column's repository item.
		/// </summary>
		internal CheckEdit(RepositoryItemCheckEdit item, CheckState state)
		{
			properties = item;
			AutoCheck = false;
			ThreeState = true;
			CheckState = state;
		}

		public event ChangingEventHandler EditValueChanging;

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemCheckEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The checked state: a bool, or null for the grayed state; the Properties'
		/// QueryValueByCheckState / QueryCheckStateByValue handlers may map it to other values.
		/// </summary>
		[Bindable(true)]
		public object EditValue
		{
			get
			{
				bool handled;
				return properties.GetValue(CheckState, out handled);
			}
			set
			{
				ChangeState(properties.GetCheckState(value));
			}
		}

		/// <summary>
		/// The size the editor needs to show its box and caption.
		/// </summary>
		public System.Drawing.Size CalcBestSize()
		{
			return GetPreferredSize(System.Drawing.Size.Empty);
		}

		protected override void OnClick(EventArgs e)
		{
			CheckState next;
			if (properties.CheckStyle == CheckStyles.Radio || properties.RadioGroupIndex >= 0)
				next = CheckState.Checked;
			else if (CheckState == CheckState.Unchecked)
				next = CheckState.Checked;
			else if (CheckState == CheckState.Checked && properties.AllowGrayed)
				next = CheckState.Indeterminate;
			else
				next = CheckState.Unchecked;
			ChangeState(next);
			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (Checked && properties.RadioGroupIndex >= 0 && Parent != null)
			{
				foreach (Control sibling in Parent.Controls)
				{
					CheckEdit other = sibling as CheckEdit;
					if (other != null && other != this && other.Properties.RadioGroupIndex == properties.RadioGroupIndex)
						other.Checked = false;
				}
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

		protected override void OnCheckStateChanged(EventArgs e)
		{
			base.OnCheckStateChanged(e);
			OnEditValueChanged(EventArgs.Empty);
		}

		private void ChangeState(CheckState state)
		{
			if (state == CheckState)
				return;
			object newValue = state == CheckState.Indeterminate ? null : (object)(state == CheckState.Checked);
			ChangingEventArgs e = new ChangingEventArgs(EditValue, newValue);
			OnEditValueChanging(e);
			if (e.Cancel)
				return;
			CheckState = state;
		}

		private void ApplyProperties()
		{
			Text = properties.Caption;
			ThreeState = properties.AllowGrayed;
			AutoSize = properties.AutoWidth;
		}
	}
}
