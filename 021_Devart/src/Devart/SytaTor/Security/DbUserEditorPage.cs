using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.Windows.Forms.XtraEditors;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the General pages of principals: the name (lbName, edPrivilegeGroupName) and the
	/// password with its confirmation; the derived page places them in its layout. A changed
	/// name goes to the object; a password goes to it (SetPasswordToEntity) once both password
	/// boxes agree.
	/// </summary>
	public class DbUserEditorPage : SecurityEditorPage
	{
		protected LabelControl lbName;
		protected TextEdit edPrivilegeGroupName;
		protected LabelControl lbPassword;
		protected DPasswordEdit edPassword;
		protected LabelControl lbConfirmPassword;
		protected DPasswordEdit edConfirmPassword;

		/// <summary>
		/// True after the user typed a password (both boxes agreeing).
		/// </summary>
		protected bool passwordWasChanged;

		public DbUserEditorPage()
		{
			lbName = new LabelControl { Name = "lbName", Text = GlossaryRes.Name + ":", AutoSize = true };
			edPrivilegeGroupName = new TextEdit { Name = "edPrivilegeGroupName" };
			lbPassword = new LabelControl { Name = "lbPassword", Text = "Password:", AutoSize = true };
			edPassword = new DPasswordEdit { Name = "edPassword" };
			lbConfirmPassword = new LabelControl { Name = "lbConfirmPassword", Text = "Confirm password:", AutoSize = true };
			edConfirmPassword = new DPasswordEdit { Name = "edConfirmPassword" };
			edPrivilegeGroupName.TextChanged += edPrivilegeGroupName_TextChanged;
			edPassword.TextChanged += Password_TextChanged;
			edConfirmPassword.TextChanged += Password_TextChanged;
		}

		/// <summary>
		/// Turns names into the server's form.
		/// </summary>
		protected ISchemaObjectNameConverter NameConverter => IocContainer.Resolve<ISchemaObjectNameConverter>();

		protected override void LoadToControlsInternal(DbObject localObject)
		{
			base.LoadToControlsInternal(localObject);
			edPassword.Text = string.Empty;
			edConfirmPassword.Text = string.Empty;
			passwordWasChanged = false;
		}

		/// <summary>
		/// Gives the object the password typed.
		/// </summary>
		protected virtual void SetPasswordToEntity(string password)
		{
			IDbPrincipal principal = LocalObject as IDbPrincipal;
			if (principal != null)
			{
				principal.Password = password;
			}
		}

		private void edPrivilegeGroupName_TextChanged(object sender, EventArgs e)
		{
			SetPropertyByAction(() => LocalObject.Name = edPrivilegeGroupName.Text);
		}

		private void Password_TextChanged(object sender, EventArgs e)
		{
			if (string.Equals(edPassword.Text, edConfirmPassword.Text, StringComparison.Ordinal))
			{
				SetPropertyByAction(() =>
				{
					SetPasswordToEntity(edPassword.Text);
					passwordWasChanged = true;
				});
			}
		}
	}
}
