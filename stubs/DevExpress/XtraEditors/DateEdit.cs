// Replaces DevExpress.XtraEditors.DateEdit (DevExpress, which cannot be had here): a DateTimePicker
// whose EditValue is the date shown, kept from the MinValue of its Properties on and shown with
// their DisplayFormat, with EditValueChanged when it changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class DateEdit : DateTimePicker
	{
		private readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();

		public DateEdit()
		{
			properties.Changed += delegate { ApplyProperties(); };
			ApplyProperties();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemDateEdit Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The date shown; null or a value that is no date leaves it as it is.
		/// </summary>
		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			set
			{
				if (value is DateTime)
					Value = Clamp((DateTime)value);
			}
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(this, e);
		}

		private DateTime Clamp(DateTime value)
		{
			return value < MinDate ? MinDate : value;
		}

		private void ApplyProperties()
		{
			MinDate = properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : properties.MinValue;
			string format = properties.DisplayFormat.FormatString;
			if (string.IsNullOrEmpty(format))
			{
				Format = DateTimePickerFormat.Long;
			}
			else
			{
				// A one-letter standard format is expanded to the pattern it stands for.
				CustomFormat = format.Length == 1 ? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(format[0])[0] : format;
				Format = DateTimePickerFormat.Custom;
			}
		}
	}
}
