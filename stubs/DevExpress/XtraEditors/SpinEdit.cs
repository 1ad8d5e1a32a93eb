// Replaces DevExpress.XtraEditors.SpinEdit (DevExpress, which cannot be had here): a NumericUpDown
// whose Value and EditValue are the number shown, kept in the range of its Properties, with
// EditValueChanged when it changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class SpinEdit : NumericUpDown
	{
		private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

		public SpinEdit()
		{
			properties.Changed += delegate { ApplyProperties(); };
			ApplyProperties();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemSpinEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The value, put into the range of the Properties.
		/// </summary>
		public new decimal Value
		{
			get { return base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			set { Value = value == null ? 0m : Convert.ToDecimal(value); }
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(this, e);
		}

		private void ApplyProperties()
		{
			ReadOnly = properties.ReadOnly;
			DecimalPlaces = properties.IsFloatValue ? 2 : 0;
			bool ranged = properties.MinValue != 0m || properties.MaxValue != 0m;
			Minimum = ranged ? properties.MinValue : decimal.MinValue;
			Maximum = ranged ? properties.MaxValue : decimal.MaxValue;
		}
	}
}
