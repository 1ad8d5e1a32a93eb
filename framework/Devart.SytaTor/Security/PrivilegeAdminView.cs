using System.Windows.Forms;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The grant-option check box of a privilege: checking it also checks the privilege's own
	/// view (dependentView).
	/// </summary>
	public class PrivilegeAdminView : PrivilegeView
	{
		private readonly PrivilegeView dependentView;

		public PrivilegeAdminView(PrivilegeBase privilege, PrivilegeCollection container, PrivilegeView dependentView)
			: base(privilege, container)
		{
			this.dependentView = dependentView;
		}

		public override CheckState CheckState
		{
			get { return container.IndexOf(privilege.Name) >= 0 && privilege.AdminOption ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				if (value == CheckState.Checked && dependentView != null)
				{
					dependentView.CheckState = CheckState.Checked;
				}
				privilege.AdminOption = value == CheckState.Checked;
			}
		}
	}
}
