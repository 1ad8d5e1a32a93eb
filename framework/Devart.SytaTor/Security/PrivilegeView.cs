using System.Windows.Forms;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A check box over one privilege of a collection: checked while the collection holds the
	/// privilege; checking adds it, unchecking takes it out.
	/// </summary>
	public class PrivilegeView : ICheckable
	{
		protected readonly Privilege privilege;
		protected readonly PrivilegeCollection container;

		public PrivilegeView(PrivilegeBase privilege, PrivilegeCollection container)
		{
			this.privilege = (Privilege)privilege;
			this.container = container;
		}

		public Privilege Privilege => privilege;

		public virtual CheckState CheckState
		{
			get { return container.Contains(privilege) || container.IndexOf(privilege.Name) >= 0 ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				if (value == CheckState.Checked)
				{
					if (container.IndexOf(privilege.Name) < 0)
					{
						container.Add(privilege);
					}
				}
				else if (value == CheckState.Unchecked)
				{
					container.RemoveAll(p => string.Equals(p.Name, privilege.Name, System.StringComparison.OrdinalIgnoreCase));
				}
			}
		}
	}
}
