// Replaces DevExpress.XtraEditors.Mask.MaskProperties (DevExpress, which cannot be had here): the
// input mask of an editor. A RegEx mask rejects typed text that does not match it; a numeric mask
// ("d", "n0", ...) is the format of the shown number.
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
	public class MaskProperties
	{
		public string EditMask { get; set; }

		public MaskType MaskType { get; set; }

		/// <summary>
		/// True when the text may be entered: always, unless a RegEx mask does not match it whole.
		/// </summary>
		public bool IsMatch(string text)
		{
			if (MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask))
				return true;
			return Regex.IsMatch(text ?? string.Empty, "^(?:" + EditMask + ")$");
		}

		/// <summary>
		/// Whether the shown value is formatted with the mask too (it is, in the stand-in).
		/// </summary>
		public bool UseMaskAsDisplayFormat { get; set; }
	}
}
