using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The check editor of grid cells holding ICheckable values: a cell shows the value's check
	/// state, and checking it sets the value's state. GlyphAlignment places the box.
	/// </summary>
	public class RepositoryItemICheckableEdit : RepositoryItemCheckEdit
	{
		public HorzAlignment GlyphAlignment { get; set; }

		protected override CheckState GetCheckState(object value)
		{
			ICheckable checkable = value as ICheckable;
			return checkable != null ? checkable.CheckState : base.GetCheckState(value);
		}

		protected override object GetEditValue(object oldValue, CheckState state)
		{
			ICheckable checkable = oldValue as ICheckable;
			if (checkable == null)
			{
				return base.GetEditValue(oldValue, state);
			}
			checkable.CheckState = state;
			return checkable;
		}
	}
}
