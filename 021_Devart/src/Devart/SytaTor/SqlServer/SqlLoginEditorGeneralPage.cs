/*
 * Edits the general properties of a SQL Server login: authentication type, passwords, password
 * policy flags, credential, default database and language, certificate or asymmetric key source,
 * and the disabled state. LoadToControlsInternal clears the controls, fills the pick lists from
 * the server's security objects and the database cache, copies the login's values into the
 * controls, then enables only the controls that fit the login type and server. Control events
 * write back into LocalObject through SetPropertyByAction, which the loading flag mutes while
 * Reset runs. The three password check boxes are coupled, so changing one can check or uncheck the
 * others and fire their handlers in turn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Windows.Forms.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.SqlServer
{
  internal class SqlLoginEditorGeneralPage : DbUserEditorPage
	{
		/// <summary>
		/// True only while Reset runs; SetPropertyByAction drops every write while it is set, so
		/// clearing the controls does not change the login.
		/// </summary>
		private bool loading;
		/// <summary>
		/// Holds the PasswordMustBeChanged value read at load; while true, the policy, expiration
		/// and must-change boxes are kept disabled for SQL Server logins.
		/// </summary>
		private bool passwordMustBeChanged;
		private TableLayoutPanel tableLayoutPanel;
		private LabelControl lbType;
		private LabelControl lbOldPwd;
		private LabelControl lbCredential;
		private LabelControl lbDefaultDb;
		private LabelControl lbDefaultLang;
		private LabelControl lbCertName;
		private LabelControl lbAsmKeyName;
		private DPasswordEdit edOldPwd;
		private CheckEdit chkDisabled;
		private CheckEdit chkEnforcePwdPolicy;
		private CheckEdit chkEnforcePwdExpiration;
		private CheckEdit chkMustChange;
		private ComboBoxEdit edDefaultDb;
		private ComboBoxEdit edCredential;
		private ComboBoxEdit edCertName;
		private ComboBoxEdit edAsmKeyName;
		private LookUpEdit cbDefaultLang;
		private LookUpEdit cbType;

		public SqlLoginEditorGeneralPage()
		{
			// Controls are created here, so UpdateResources can only run after this call.
			InitializeComponent();
			UpdateResources();
		}

    protected override void LoadToControlsInternal(DbObject dbStreamSource)
    {
      // Runs before the type check, so a non-SqlLogin object still leaves the controls empty.
      Reset();
      SqlLogin login = dbStreamSource as SqlLogin;
      if (login == null)
      {
        return;
      }
      base.LoadToControlsInternal(dbStreamSource);
      passwordWasChanged = false;
      var security =
        (SqlSecurity) ServiceManager.GetContainer(Constants.SqlProviderId)
          .Resolve<ISecurityManager>().GetSecurityObject(
            dbStreamSource.ConnectionSupport);
      // Fills the lists before values are assigned below, so the default database, language and
      // names can match existing items.
      FillCombo(security);

      edPrivilegeGroupName.Text = NameConverter.Validate(dbStreamSource.Name, ValidateOptions.TrimEdge | ValidateOptions.TrimRepeatingCharacters, null);

      cbType.Capture = false;
      IList<KeyValuePair<SqlLoginType, string>> loginType =
        GetSupportedLoginTypes(login.ServerInformation);
      cbType.Properties.DataSource = loginType;
      cbType.EditValue = login.LoginType;
      // One drop-down row per supported type, so the whole list shows without scrolling.
      cbType.Properties.DropDownRows = loginType.Count;

      edCredential.Text = login.CredentialName;
      edDefaultDb.EditValue = login.DefaultDatabase;
      cbDefaultLang.EditValue = login.DefaultLanguage;

      // SourceName is shared by the two source kinds; it goes to whichever box matches the login
      // type, and the other box stays empty from Reset.
      if (login.LoginType == SqlLoginType.Certificate)
        edCertName.Text = login.SourceName;
      else if (login.LoginType == SqlLoginType.AsymmetricKey)
        edAsmKeyName.Text = login.SourceName;

      if (login.ServerInformation.ServerVersionNumber > 9000000) //2005
      {
				chkDisabled.Checked = !login.IsEnabled;
        chkEnforcePwdPolicy.Checked = login.NeedCheckPolicy;
        chkEnforcePwdExpiration.Checked = login.NeedCheckExpiration;
        // Records the loaded state as well as showing it, for later use by UpdateControls and the
        // expiration handler.
        passwordMustBeChanged = chkMustChange.Checked = login.PasswordMustBeChanged;
      }

      // Runs last so control enabling matches the values just loaded.
      UpdateControls(login.LoginType, login.IsNotCreated, login.ServerInformation);
    }

		private void Reset()
		{
      loading = true;
		  passwordWasChanged = false;
      edCertName.Text = edAsmKeyName.Text = edPassword.Text =
        edConfirmPassword.Text = string.Empty;
		  // The old-password box is cleared to null rather than an empty string; its handler then
		  // stores null as OldPassword when writes are not muted.
		  edOldPwd.EditValue = null;
		  chkEnforcePwdPolicy.Checked = chkEnforcePwdExpiration.Checked = chkMustChange.Checked = false;
		  edAsmKeyName.Text = edCertName.Text = edCredential.Text = edDefaultDb.Text = string.Empty;
        cbDefaultLang.EditValue = string.Empty;
      loading = false;
		}

    private void FillCombo(SqlSecurity security)
    {
      var infoProvider = ServiceManager.GetContainer(LocalObject.ConnectionSupport.Provider).Resolve<IDbObjectCache>();
      edDefaultDb.Properties.Items.Clear();
      foreach (string dbName in infoProvider.GetDatabaseNames(LocalObject.ConnectionSupport))
      {
        edDefaultDb.Properties.Items.Add(dbName);
      }
   
      var securityObj = security.ServerSecurity;
      // Clearing first makes the next assignment a real change even if the same list object is
      // returned again.
      cbDefaultLang.Properties.DataSource = null;
      cbDefaultLang.Properties.DataSource = securityObj.Languages;

      // The lists are cleared before the support check, so on servers without
      // SupportsServerPrivileges they stay empty.
      edCredential.Properties.Items.Clear();
      edCertName.Properties.Items.Clear();
      edAsmKeyName.Properties.Items.Clear();
      if (!((IPropertyProvider)security.ServerInformation).IsPropertySupported("SupportsServerPrivileges"))
        return;
      // The leading empty item lets the user choose no credential.
      edCredential.Properties.Items.Add(string.Empty);
      foreach (string credentialName in securityObj.CredentialNames)
      {
        edCredential.Properties.Items.Add(credentialName);
      }
      foreach (string certificateName in securityObj.CerificateNames)
      {
        edCertName.Properties.Items.Add(certificateName);
      }
      foreach (string asmKeyNames in securityObj.AsmKeyNames)
      {
        edAsmKeyName.Properties.Items.Add(asmKeyNames);
      }
    }

		protected override void OnResize(EventArgs a)
		{
			base.OnResize(a);
			// Resize can fire before the page has a parent or the base controls exist; the guard
			// skips sizing then.
			if (Parent == null || edPrivilegeGroupName == null)
				return;

			// Every editor takes the width of the name editor, keeping the right edges of column 1
			// aligned.
			cbType.Width =
				edPassword.Width =
					edConfirmPassword.Width =
						edOldPwd.Width = edCredential.Width = edDefaultDb.Width = cbDefaultLang.Width =
							edCertName.Width = edAsmKeyName.Width = edPrivilegeGroupName.Width;
		}

		protected override void SetPasswordToEntity(string password)
		{
			((SqlLogin)LocalObject).Password = password;
			((SqlLogin)LocalObject).IsPasswordHashed = false;
		}

		/// <summary>
		/// Builds the type list in enum declaration order, keeping only types the server supports,
		/// each paired with its caption; cbType binds Key as value and Value as display text.
		/// </summary>
		IList<KeyValuePair<SqlLoginType, string>> GetSupportedLoginTypes(IServerInformation serverInformation)
		{
			List<KeyValuePair<SqlLoginType, string>> supportedLoginTypes =
				new List<KeyValuePair<SqlLoginType, string>>();
			foreach (SqlLoginType loginType in Enum.GetValues(typeof(SqlLoginType)))
			{
				if (!IsSupportedLoginType(serverInformation, loginType))
					continue;
				supportedLoginTypes.Add(new KeyValuePair<SqlLoginType, string>(loginType,
					GetLoginCaptionByType(loginType)));
			}
			return supportedLoginTypes;
		}

		bool IsSupportedLoginType(IServerInformation serverInformation, SqlLoginType loginType)
		{
			// Servers reporting a version number below 9000000 lose the certificate and asymmetric
			// key types; for example 8000000 keeps SqlServer, Windows and External.
			if (serverInformation.ServerVersionNumber < 9 * 1000000)
			{
				switch (loginType)
				{
					case SqlLoginType.Certificate:
					case SqlLoginType.AsymmetricKey:
						return false;
				}
			}
			// On Azure, of the five types handled here, only SqlServer and External remain.
			if ((bool) ((IPropertyProvider)serverInformation).GetProperty("IsSqlAzure"))
			{
				switch (loginType)
				{
					case SqlLoginType.Windows:
					case SqlLoginType.Certificate:
					case SqlLoginType.AsymmetricKey:
						return false;
				}
			}
			return true;
		}

		private string GetLoginCaptionByType(SqlLoginType sqlLogintype)
		{
			switch (sqlLogintype)
			{
				case SqlLoginType.SqlServer:
					return MsSqlSR.SqlLoginType_SqlServerCaption;
				case SqlLoginType.Windows:
					return MsSqlSR.SqlLoginType_WindowsCaption;
				case SqlLoginType.External:
					return MsSqlSR.SqlLoginType_ExternalCaption;
				case SqlLoginType.Certificate:
					return MsSqlSR.SqlLoginType_CertificateCaption;
				case SqlLoginType.AsymmetricKey:
					return MsSqlSR.SqlLoginType_AsymmetricKeyCaption;
			}
			// Any type without a caption case ends here, so a new enum member needs a case before
			// it can be offered.
			throw new ArgumentException();
		}


		void UpdateControls(SqlLoginType loginType, bool isNotCreatred, IServerInformation serverInfo)
		{
			// Everything is disabled first; the switch below then re-enables only what the given
			// type needs.
			lbCertName.Enabled = lbAsmKeyName.Enabled = lbPassword.Enabled = lbConfirmPassword.Enabled = lbOldPwd.Enabled =
				lbDefaultDb.Enabled = lbDefaultLang.Enabled = edCertName.Enabled = edAsmKeyName.Enabled =
					edPassword.Enabled = edConfirmPassword.Enabled = edOldPwd.Enabled =
						chkEnforcePwdPolicy.Enabled = chkEnforcePwdExpiration.Enabled = chkMustChange.Enabled =
							edDefaultDb.Enabled = cbDefaultLang.Enabled = false;

			edCredential.Enabled = lbCredential.Enabled = ((IPropertyProvider)serverInfo).IsPropertySupported("SupportsServerPrivileges");

			// Disabling is offered only for an existing login of SqlServer, Certificate or
			// AsymmetricKey type on a server at version 9000000 or above.
			chkDisabled.Enabled = serverInfo.ServerVersionNumber >= 9000000 && !isNotCreatred && loginType != SqlLoginType.Windows
				&& loginType != SqlLoginType.External;

			switch (loginType)
			{
				case SqlLoginType.SqlServer:
					// The old password applies only to a login that already exists.
					edOldPwd.Enabled = lbOldPwd.Enabled = !isNotCreatred;
					lbPassword.Enabled = lbConfirmPassword.Enabled = edConfirmPassword.Enabled = 
						lbOldPwd.Enabled = edPassword.Enabled = true;

					if (!(bool)((IPropertyProvider)serverInfo).GetProperty("IsSqlAzure"))
					{
						lbDefaultDb.Enabled = lbDefaultLang.Enabled =
							edDefaultDb.Enabled = cbDefaultLang.Enabled = true;
					}
					if (serverInfo.ServerVersionNumber >= 9000000 && !(bool)((IPropertyProvider)serverInfo).GetProperty("IsSqlAzure"))
					{
						// When the loaded login already requires a password change, the three
						// policy boxes stay locked.
						chkEnforcePwdPolicy.Enabled = chkEnforcePwdExpiration.Enabled = chkMustChange.Enabled = !passwordMustBeChanged;
					}
					break;
				case SqlLoginType.Windows:
					if (serverInfo.ServerVersionNumber >= 9000000)
						lbDefaultDb.Enabled = lbDefaultLang.Enabled = 
							edDefaultDb.Enabled = cbDefaultLang.Enabled = true;
					break;
				case SqlLoginType.Certificate:
					lbCertName.Enabled = edCertName.Enabled = true;
					break;
				case SqlLoginType.AsymmetricKey:
					lbAsmKeyName.Enabled = edAsmKeyName.Enabled = true;
					break;
			}
		}
 
		protected override void SetPropertyByAction(ActionDelegate action)
		{
		  // Writes are ignored while Reset clears the controls.
		  if (loading)
		    return;
		  base.SetPropertyByAction(action);
        }

    /// <summary>
    /// Wired to edOldPwd: stores the old password text, or null when the box holds no value.
    /// </summary>
    private void edPassword_EditValueChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).OldPassword = edOldPwd.EditValue?.ToString();
    });

		private void cbType_EditValueChanged(object sender, EventArgs e)
		{
			SqlLoginType loginType = (SqlLoginType)cbType.EditValue;
			// Enabling is refreshed on every change, but the type is written back only when the
			// base Loading flag is off.
			UpdateControls(loginType, LocalObject.IsNotCreated, LocalObject.ServerInformation);

			if (!Loading)
      {
				((SqlLogin) LocalObject).LoginType = loginType;
				WasChanged = true;
			}
		}

    private void chkEnforcePwdExpiration_CheckedChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(delegate {
        ((SqlLogin) LocalObject).NeedCheckExpiration = chkEnforcePwdExpiration.Checked;
      });
      // Expiration off means must-change cannot stay checked.
      if (!chkEnforcePwdExpiration.Checked)
      {
        chkMustChange.Checked = false;
      }
      // Must-change is offered only with expiration on and only if the login was not loaded with
      // must-change already set.
      chkMustChange.Enabled = !passwordMustBeChanged && chkEnforcePwdExpiration.Checked;
    }

    private void chkEnforcePwdPolicy_CheckedChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(delegate {
        ((SqlLogin) LocalObject).NeedCheckPolicy = chkEnforcePwdPolicy.Checked;
      });

      // Policy off clears expiration too; that fires the expiration handler, which also disables
      // must-change.
      if (!chkEnforcePwdPolicy.Checked)
      {
        chkMustChange.Checked = false;
        chkEnforcePwdExpiration.Checked = false;
      }
      chkEnforcePwdExpiration.Enabled = chkEnforcePwdPolicy.Checked;
    }

    /// <summary>
    /// The box means disabled, so its checked state is inverted into IsEnabled.
    /// </summary>
    private void chkDisabled_CheckedChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).IsEnabled = !chkDisabled.Checked;
    });

    private void edAsmKeyName_TextChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).SourceName = edAsmKeyName.Text;
    });

    private void edCertName_TextChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).SourceName = edCertName.Text;
    });

    /// <summary>
    /// Stores the selected item's key from EditValue, not the displayed text.
    /// </summary>
    private void cbDefaultLang_TextChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).DefaultLanguage =
        (string) cbDefaultLang.EditValue;
    });

    private void edDefaultDb_TextChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).DefaultDatabase = edDefaultDb.Text;
    });

    private void edCredential_TextChanged(object sender, EventArgs e) => SetPropertyByAction(delegate {
      ((SqlLogin) LocalObject).CredentialName = edCredential.Text;
    });

    private void chkMustChange_CheckedChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(delegate {
        ((SqlLogin) LocalObject).PasswordMustBeChanged = chkMustChange.Checked;
      });
      // Checking must-change turns on policy and expiration, whose handlers then re-enable the
      // dependent boxes; unchecking leaves both as they are.
      if (chkMustChange.Checked)
      {
        chkEnforcePwdPolicy.Checked = chkEnforcePwdExpiration.Checked = true;
      }
    }

		/// <summary>
		/// Labels go in column 0 and editors in column 1 of a table with fourteen fixed 28-pixel
		/// rows and one auto-sized row; the name and password controls come from the base page and
		/// are only placed here. The captions set here are replaced by UpdateResources.
		/// </summary>
		private void InitializeComponent()
		{
			lbType = new LabelControl();
			lbOldPwd = new LabelControl();
			lbCredential = new LabelControl();
			lbDefaultDb = new LabelControl();
			lbDefaultLang = new LabelControl();
			lbCertName = new LabelControl();
			lbAsmKeyName = new LabelControl();
			chkDisabled = new CheckEdit();
			chkEnforcePwdPolicy = new CheckEdit();
			chkEnforcePwdExpiration = new CheckEdit();
			chkMustChange = new CheckEdit();
			edOldPwd = new DPasswordEdit();
			cbType = new LookUpEdit();
			edDefaultDb = new ComboBoxEdit();
			cbDefaultLang = new LookUpEdit();
			edCertName = new ComboBoxEdit();
			edAsmKeyName = new ComboBoxEdit();
			edCredential = new ComboBoxEdit();
			tableLayoutPanel = new TableLayoutPanel();
			((ISupportInitialize)cbType.Properties).BeginInit();
			((ISupportInitialize)edDefaultDb.Properties).BeginInit();
			((ISupportInitialize)cbDefaultLang.Properties).BeginInit();
			((ISupportInitialize)edCredential.Properties).BeginInit();
			((ISupportInitialize)edCertName.Properties).BeginInit();
			((ISupportInitialize)edAsmKeyName.Properties).BeginInit();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// lbName
			lbName.Margin = new Padding(4);
			lbName.TabIndex = 0;
			// edPrivilegeGroupName
			edPrivilegeGroupName.Margin = new Padding(4);
			edPrivilegeGroupName.Size = new Size(350, 21);
			edPrivilegeGroupName.TabIndex = 1;
			// lbType
			lbType.Margin = new Padding(4);
			lbType.Name = "lbType";
			lbType.Text = "Authentication t&ype:";
			lbType.TabIndex = 2;
			// cbType
			cbType.Margin = new Padding(4);
			cbType.Name = "cbType";
			cbType.Properties.AllowNullInput = DefaultBoolean.False;
			cbType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			cbType.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Value") });
			cbType.Properties.DisplayMember = "Value";
			cbType.Properties.ShowHeader = false;
			cbType.Properties.ShowFooter = false;
			cbType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			cbType.Properties.ValueMember = "Key";
			cbType.Size = new Size(350, 21);
			cbType.Properties.PopupFormMinSize = new Size(10, 10);
			cbType.EditValueChanged += new EventHandler(cbType_EditValueChanged);
			cbType.TabIndex = 3;
			// lbPassword
			lbPassword.Margin = new Padding(4);
			lbPassword.TabIndex = 4;
			// edPassword
			edPassword.Margin = new Padding(4);
			edPassword.Size = new Size(350, 20);
			edPassword.TabIndex = 5;
			// lbConfirmPassword
			lbConfirmPassword.Margin = new Padding(4);
			lbConfirmPassword.TabIndex = 6;
			// edConfirmPassword
			edConfirmPassword.Margin = new Padding(4);
			edConfirmPassword.Size = new Size(350, 20);
			edConfirmPassword.TabIndex = 7;
			// lbOldPwd
			lbOldPwd.Margin = new Padding(4);
			lbOldPwd.Name = "lbOldPwd";
			lbOldPwd.Text = "&Old Password:";
			lbOldPwd.TabIndex = 8;
			// edOldPwd
			edOldPwd.Name = "edOldPwd";
			edOldPwd.EditValue = null;
			edOldPwd.Size = new Size(350, 20);
			edOldPwd.TabIndex = 9;
			edOldPwd.EditValueChanged += new EventHandler(edPassword_EditValueChanged);
			// chkEnforcePwdPolicy
			chkEnforcePwdPolicy.Margin = new Padding(4);
			chkEnforcePwdPolicy.Name = "chkEnforcePwdPolicy";
			chkEnforcePwdPolicy.Properties.AutoWidth = true;
			chkEnforcePwdPolicy.Text = "Enforce password po&licy";
			chkEnforcePwdPolicy.TabIndex = 10;
			chkEnforcePwdPolicy.CheckedChanged += new EventHandler(chkEnforcePwdPolicy_CheckedChanged);
			// chkEnforcePwdExpiration
			chkEnforcePwdExpiration.Margin = new Padding(4);
			chkEnforcePwdExpiration.Name = "chkEnforcePwdExpiration";
			chkEnforcePwdExpiration.Properties.AutoWidth = true;
			chkEnforcePwdExpiration.Text = "Enforce password e&xpiration";
			chkEnforcePwdExpiration.TabIndex = 11;
			chkEnforcePwdExpiration.CheckedChanged += new EventHandler(chkEnforcePwdExpiration_CheckedChanged);
			// chkMustChange
			chkMustChange.Margin = new Padding(4);
			chkMustChange.Name = "chkMustChange";
			chkMustChange.Properties.AutoWidth = true;
			chkMustChange.Text = "&User must change password at next login";
			chkMustChange.TabIndex = 12;
			chkMustChange.CheckedChanged += new EventHandler(chkMustChange_CheckedChanged);
			// lbCredential
			lbCredential.Margin = new Padding(4);
			lbCredential.Name = "lbCredential";
			lbCredential.Text = "C&redential name:";
			lbCredential.TabIndex = 13;
			// edCredential
			edCredential.Margin = new Padding(4);
			edCredential.Name = "edCredential";
			edCredential.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			edCredential.Properties.BorderStyle = BorderStyles.Default;
			edCredential.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			edCredential.Size = new Size(350, 20);
			edCredential.TabIndex = 14;
			edCredential.TextChanged += new EventHandler(edCredential_TextChanged);
			// lbDefaultDb
			lbDefaultDb.Margin = new Padding(4);
			lbDefaultDb.Name = "lbDefaultDb";
			lbDefaultDb.Text = "Default databa&se:";
			lbDefaultDb.TabIndex = 15;
			// edDefaultDb
			edDefaultDb.Margin = new Padding(4);
			edDefaultDb.Name = "edDefaultDb";
			edDefaultDb.Properties.NullText = string.Empty;
			edDefaultDb.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			edDefaultDb.Properties.BorderStyle = BorderStyles.Default;
			edDefaultDb.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			edDefaultDb.Size = new Size(350, 20);
			edDefaultDb.TabIndex = 16;
			edDefaultDb.TextChanged += new EventHandler(edDefaultDb_TextChanged);
			// lbDefaultLang
			lbDefaultLang.Margin = new Padding(4);
			lbDefaultLang.Name = "lbDefaultLang";
			lbDefaultLang.Text = "Default lan&guage:";
			lbDefaultLang.TabIndex = 17;
			// cbDefaultLang
			cbDefaultLang.Margin = new Padding(4);
			cbDefaultLang.Name = "cbDefaultLang";
			cbDefaultLang.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			cbDefaultLang.Properties.BorderStyle = BorderStyles.Default;
			cbDefaultLang.Properties.Columns.Clear();
			cbDefaultLang.Properties.Columns.Add(new LookUpColumnInfo("Value"));
			cbDefaultLang.Properties.DisplayMember = "Value";
			cbDefaultLang.Properties.NullText = string.Empty;
			cbDefaultLang.Properties.TextEditStyle = TextEditStyles.Standard;
			cbDefaultLang.Properties.ValueMember = "Key";
			cbDefaultLang.Properties.ShowFooter = false;
			cbDefaultLang.Properties.ShowHeader = false;
			cbDefaultLang.Size = new Size(350, 20);
			cbDefaultLang.TabIndex = 18;
			cbDefaultLang.TextChanged += new EventHandler(cbDefaultLang_TextChanged);
			// lbCertName
			lbCertName.Margin = new Padding(4);
			lbCertName.Name = "lbCertName";
			lbCertName.Text = "Cert&ificate name:";
			lbCertName.TabIndex = 19;
			// edCertName
			edCertName.Margin = new Padding(4);
			edCertName.Name = "edCertName";
			edCertName.Properties.BorderStyle = BorderStyles.Default;
			edCertName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			edCertName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			edCertName.Size = new Size(350, 20);
			edCertName.TabIndex = 20;
			edCertName.TextChanged += new EventHandler(edCertName_TextChanged);
			// lbAsmKeyName
			lbAsmKeyName.Margin = new Padding(4);
			lbAsmKeyName.Name = "lbAsmKeyName";
			lbAsmKeyName.Text = "Asymmetric &key name:";
			lbAsmKeyName.TabIndex = 21;
			// edAsmKeyName
			edAsmKeyName.Margin = new Padding(4);
			edAsmKeyName.Name = "edAsmKeyName";
			edAsmKeyName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			edAsmKeyName.Properties.BorderStyle = BorderStyles.Default;
			edAsmKeyName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			edAsmKeyName.Size = new Size(350, 20);
			edAsmKeyName.TabIndex = 22;
			edAsmKeyName.TextChanged += new EventHandler(edAsmKeyName_TextChanged);
			// chkDisabled
			chkDisabled.Margin = new Padding(4);
			chkDisabled.Name = "chkDisabled";
			chkDisabled.Properties.AutoWidth = true;
			chkDisabled.Text = "Disable";
			chkDisabled.TabIndex = 23;
			chkDisabled.CheckedChanged += new EventHandler(chkDisabled_CheckedChanged);
			// tableLayoutPanel
			tableLayoutPanel.ColumnCount = 3;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.Controls.Add(lbName, 0, 0);
			tableLayoutPanel.Controls.Add(edPrivilegeGroupName, 1, 0);
			tableLayoutPanel.Controls.Add(lbType, 0, 1);
			tableLayoutPanel.Controls.Add(cbType, 1, 1);
			tableLayoutPanel.Controls.Add(lbPassword, 0, 2);
			tableLayoutPanel.Controls.Add(edPassword, 1, 2);
			tableLayoutPanel.Controls.Add(lbConfirmPassword, 0, 3);
			tableLayoutPanel.Controls.Add(edConfirmPassword, 1, 3);
			tableLayoutPanel.Controls.Add(lbOldPwd, 0, 4);
			tableLayoutPanel.Controls.Add(edOldPwd, 1, 4);
			tableLayoutPanel.Controls.Add(chkEnforcePwdPolicy, 1, 5);
			tableLayoutPanel.Controls.Add(chkEnforcePwdExpiration, 1, 6);
			tableLayoutPanel.Controls.Add(chkMustChange, 1, 7);
			tableLayoutPanel.Controls.Add(lbCredential, 0, 8);
			tableLayoutPanel.Controls.Add(edCredential, 1, 8);
			tableLayoutPanel.Controls.Add(lbDefaultDb, 0, 9);
			tableLayoutPanel.Controls.Add(edDefaultDb, 1, 9);
			tableLayoutPanel.Controls.Add(lbDefaultLang, 0, 10);
			tableLayoutPanel.Controls.Add(cbDefaultLang, 1, 10);
			tableLayoutPanel.Controls.Add(lbCertName, 0, 11);
			tableLayoutPanel.Controls.Add(edCertName, 1, 11);
			tableLayoutPanel.Controls.Add(lbAsmKeyName, 0, 12);
			tableLayoutPanel.Controls.Add(edAsmKeyName, 1, 12);
			tableLayoutPanel.Controls.Add(chkDisabled, 1, 13);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Margin = new Padding(0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.Padding = new Padding(8);
			tableLayoutPanel.RowCount = 15;
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 100f));
			tableLayoutPanel.Size = new Size(100, 320);
			tableLayoutPanel.TabIndex = 0;
			// SqlLoginEditorGeneralPage
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel);
			Name = "SqlLoginEditorGeneralPage";
			((ISupportInitialize)cbType.Properties).EndInit();
			((ISupportInitialize)edDefaultDb.Properties).EndInit();
			((ISupportInitialize)cbDefaultLang.Properties).EndInit();
			((ISupportInitialize)edCredential.Properties).EndInit();
			((ISupportInitialize)edCertName.Properties).EndInit();
			((ISupportInitialize)edAsmKeyName.Properties).EndInit();
			tableLayoutPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

    /// <summary>
    /// Overwrites the captions from InitializeComponent with resource strings.
    /// </summary>
    void UpdateResources()
		{
			lbType.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbType_Text;
			lbOldPwd.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbOldPwd_Text;
			chkEnforcePwdPolicy.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_chkEnforcePwdPolicy_Text;
			chkEnforcePwdExpiration.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_chkEnforcePwdExpiration_Text;
			chkMustChange.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_chkMustChange_Text;
			lbCredential.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbCredential_Text;
			lbDefaultDb.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbDefaultDb_Text;
			lbDefaultLang.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbDefaultLang_Text;
			lbCertName.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbCertName_Text;
			lbAsmKeyName.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_lbAsmKeyName_Text;
			chkDisabled.Text = SqlObjectEditorsRes.SqlLoginEditorGeneralPage_chkDisabled_Text;
		}
	}
}
