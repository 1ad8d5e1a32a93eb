using Devart.Windows.Forms.Data;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// A label that shows a status message.
	/// </summary>
	public class DStatusLabelControl : DLabelControl
	{
		private Status status;

		public Status Status
		{
			get { return status; }
			set
			{
				status = value;
				Text = value != null ? value.Text : string.Empty;
			}
		}
	}
}
