/*
 * Supplies the check-box views behind the Grant, Deny and With Grant Option cells of the server
 * permission grid, reading and writing the SQL privilege state stored on each privilege. A
 * SqlPrivilegeView is bound to one state, Grant or Deny, while SqlPrivilegeAdminView switches a
 * privilege between Grant and GrantWithGrant.
 */
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using System;

namespace Devart.SytaTor.Security.SqlServer
{
    public class SqlPrivilegeView : PrivilegeView
    {
        /// <summary>
        /// The state this view stands for; the cell is checked when the privilege holds it.
        /// </summary>
        SqlPrivilegeState _checkState;
        public SqlPrivilegeView(PrivilegeBase privilege, PrivilegeCollection container, SqlPrivilegeState checkState)
          : base(privilege, container)
        {
            _checkState = checkState;
        }

        public override System.Windows.Forms.CheckState CheckState
        {
            get
            {
                // A privilege absent from the collection is unchecked in every column. For a group
                // privilege the Grant cell is indeterminate when not all users have it, and the
                // Deny cell when DenyOptionHasValue is false.
                if (container.IndexOf(Privilege.Name) < 0) return System.Windows.Forms.CheckState.Unchecked;
                SqlGroupPrivilege gp = Privilege as SqlGroupPrivilege;
                if (gp != null)
                {
                    if (((_checkState == SqlPrivilegeState.Grant) && !gp.BelongsToAllUsers) ||
                        ((_checkState == SqlPrivilegeState.Deny) && !gp.DenyOptionHasValue))
                        return System.Windows.Forms.CheckState.Indeterminate;
                }
                SqlPrivilegeState privState = ((ISqlPrivilege)Privilege).State;
                System.Windows.Forms.CheckState upperLevelCheckState = (privState == _checkState) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                // GrantWithGrant also checks the Grant cell, so granting with grant option counts
                // as granting.
                if (_checkState == SqlPrivilegeState.Grant && privState == SqlPrivilegeState.GrantWithGrant)
                    upperLevelCheckState = System.Windows.Forms.CheckState.Checked;
                return upperLevelCheckState;
            } 
            set
            {
                // Checking adds the privilege if absent and re-sorts the collection; other values
                // go to the base setter. In every case the state then becomes this view's state
                // and the admin option is cleared.
                if (value == System.Windows.Forms.CheckState.Checked)
                {
                    if (CheckState == System.Windows.Forms.CheckState.Unchecked && container.IndexOf(Privilege.Name) < 0)
                        container.Add(Privilege);
                    container.Sort();
                }
                else
                    base.CheckState = value;

                ((ISqlPrivilege)Privilege).State = _checkState;
                Privilege.AdminOption = false;
            }
        }
    }

    public class SqlPrivilegeAdminView : PrivilegeAdminView
    {
        public SqlPrivilegeAdminView(PrivilegeBase privilege, PrivilegeCollection container, PrivilegeView dependentView) 
            : base(privilege, container, dependentView) {}

        public override System.Windows.Forms.CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                // The base setter runs first; then checking sets GrantWithGrant and any other
                // value falls back to Grant.
                base.CheckState = value;
                if (value == System.Windows.Forms.CheckState.Checked)
                    ((ISqlPrivilege)privilege).State = SqlPrivilegeState.GrantWithGrant;
                else
                    ((ISqlPrivilege)privilege).State = SqlPrivilegeState.Grant;                
            }
        }
    }
}
