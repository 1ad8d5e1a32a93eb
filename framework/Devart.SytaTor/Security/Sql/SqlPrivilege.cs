/*
 * A SQL Server permission whose state and the base AdminOption flag are kept in step, whichever of
 * the two is set.
 */
namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// A SQL Server permission. AdminOption follows the state: GrantedWithOption carries it.
	/// </summary>
	public class SqlPrivilege : Privilege, ISqlPrivilege
	{
		private SqlPrivilegeState state;

		public SqlPrivilege(string name, string objectName, string objectOwner, SqlPrivilegeState state)
			: base(name, objectName, objectOwner)
		{
			State = state;
		}

		public SqlPrivilegeState State
		{
			get { return state; }
			set
			{
				state = value;
				base.AdminOption = value == SqlPrivilegeState.GrantedWithOption;
			}
		}

		public override bool AdminOption
		{
			get { return base.AdminOption; }
			set
			{
				base.AdminOption = value;
				// Turning the option on upgrades Granted or None to GrantedWithOption but leaves
				// Denied as it is. Turning it off steps GrantedWithOption down to Granted.
				if (value && state != SqlPrivilegeState.Denied)
				{
					state = SqlPrivilegeState.GrantedWithOption;
				}
				else if (!value && state == SqlPrivilegeState.GrantedWithOption)
				{
					state = SqlPrivilegeState.Granted;
				}
			}
		}
	}
}
