// Replaces DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress, which cannot be had
// here): the settings of a date editor: the earliest date, whether the time is edited too and the
// format the date is shown with.
using System;

using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		private readonly RepositoryItemTimeEdit calendarTimeProperties = new RepositoryItemTimeEdit();
		private readonly FormatInfo displayFormat = new FormatInfo();
		private readonly FormatInfo editFormat = new FormatInfo();
		private readonly MaskProperties mask = new MaskProperties();
		private DefaultBoolean calendarTimeEditing;
		private CalendarView calendarView;
		private DefaultBoolean vistaDisplayMode;
		private DateTime minValue = DateTime.MinValue;

		public RepositoryItemDateEdit()
		{
			displayFormat.Changed += delegate { OnChanged(); };
		}

		/// <summary>
		/// True when the time of day is edited with the date.
		/// </summary>
		public DefaultBoolean CalendarTimeEditing
		{
			get { return calendarTimeEditing; }
			set { calendarTimeEditing = value; OnChanged(); }
		}

		public RepositoryItemTimeEdit CalendarTimeProperties
		{
			get { return calendarTimeProperties; }
		}

		public CalendarView CalendarView
		{
			get { return calendarView; }
			set { calendarView = value; OnChanged(); }
		}

		/// <summary>
		/// The format the date is shown with (a .NET date format string).
		/// </summary>
		public FormatInfo DisplayFormat
		{
			get { return displayFormat; }
		}

		public FormatInfo EditFormat
		{
			get { return editFormat; }
		}

		public MaskProperties Mask
		{
			get { return mask; }
		}

		public DefaultBoolean VistaDisplayMode
		{
			get { return vistaDisplayMode; }
			set { vistaDisplayMode = value; OnChanged(); }
		}

		/// <summary>
		/// The earliest date the editor takes.
		/// </summary>
		public DateTime MinValue
		{
			get { return minValue; }
			set { minValue = value; OnChanged(); }
		}
	}
}
