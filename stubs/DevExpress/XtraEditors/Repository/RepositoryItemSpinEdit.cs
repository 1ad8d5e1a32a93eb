// Replaces DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress, which cannot be had
// here): the range of a spin editor and whether it takes fractions.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private readonly MaskProperties mask = new MaskProperties();
		private bool isFloatValue = true;
		private decimal minValue;
		private decimal maxValue;

		public bool IsFloatValue
		{
			get { return isFloatValue; }
			set { isFloatValue = value; OnChanged(); }
		}

		/// <summary>
		/// With MaxValue, the range of the value; both 0 (the default) means no range.
		/// </summary>
		public decimal MinValue
		{
			get { return minValue; }
			set { minValue = value; OnChanged(); }
		}

		public decimal MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; OnChanged(); }
		}

		public MaskProperties Mask
		{
			get { return mask; }
		}

		/// <summary>
		/// Whether Enter checks the typed value at once.
		/// </summary>
		public bool ValidateOnEnterKey { get; set; }
	}
}
