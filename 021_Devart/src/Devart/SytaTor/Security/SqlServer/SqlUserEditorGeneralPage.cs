/*
 * Edits the general settings of a SQL Server database user: name, user type, login, certificate,
 * asymmetric key, passwords, default language, default schema and the encrypted-value flag.
 * LoadToControlsInternal resolves the security service and works out the user type from the
 * SqlUser. It then builds the list of types this server allows, enables only the editors that fit
 * that type, and fills the login, database and language lists. Picking a database refills the
 * certificate, key and schema lists through DetailComboBoxes. Picking a type re-runs EnableEditors
 * and rewrites the user's authentication fields, and the list and check editors write their values
 * back through SetPropertyByAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Windows.Forms.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlUserEditorGeneralPage : DbUserEditorPage
  {
    /// <summary>
    /// Security object for the edited user's connection, set in LoadToControlsInternal and reused
    /// when the database selection changes.
    /// </summary>
    private SqlSecurity _security;

    private TableLayoutPanel tableLayoutPanel;
    private LookUpEdit cbType;
    private LabelControl lbType;
    private CheckEdit chkOldPassword;
    private LabelControl lbOldPassword;
    private DPasswordEdit edOldPassword;
    private LabelControl lbLogin;
    private ComboBoxEdit cbLogin;
    private LabelControl lbCertificate;
    private ComboBoxEdit cbCertificate;
    private LabelControl lbAsymmetricKey;
    private ComboBoxEdit cbAsymmetricKey;
    private LookUpEdit cbDefaultLanguage;
    private LabelControl lbDefaultLanguage;
    private LabelControl lbDefaultSchema;
    private ComboBoxEdit cbDefaultSchema;
    private LabelControl lbDatabase;
    private ComboBoxEdit cbDatabase;
    private CheckEdit chkAllowEncrypted;
    private IContainer components = null;

    public SqlUserEditorGeneralPage()
    {
      InitializeComponent();
      SetCaption();
    }

    #region methods

    protected override void LoadToControlsInternal(DbObject localObject)
    {
      base.LoadToControlsInternal(localObject);
      var user = localObject as SqlUser;
      if (user == null)
        return;
      // Resolved through the SQL provider's container and cast to SqlSecurity, because
      // FillComboBoxes and DetailComboBoxes need its server and per-database security lists.
      _security = (SqlSecurity)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(localObject.ConnectionSupport);

      cbType.Capture = false;
      // The type list depends on the server, so it is rebuilt on every load before the current
      // type is selected in it.
      cbType.Properties.DataSource = GetServerTypes(user.ServerInformation);
      var userType = GetUserType(user);
      cbType.EditValue = userType;
      // Enabling runs before the lists are filled and texts assigned, so each editor already has
      // its final enabled state when its value appears.
      EnableEditors(userType, user);
      // The database selector stays read-only on this page and only shows the user's database.
      cbDatabase.Enabled = lbDatabase.Enabled = false;
      edPrivilegeGroupName.Text = user.Name;
      // Lists are filled before the texts below are assigned, so the login, certificate and key
      // editors, which block free typing, have items that match.
      FillComboBoxes(user, _security);
      cbLogin.Text = user.LoginName;
      cbAsymmetricKey.Text = user.AsymmetricKey;
      cbCertificate.Text = user.CertificateName;
      // An empty language on the user is shown as the database-language caption instead of a
      // blank.
      cbDefaultLanguage.EditValue = string.IsNullOrEmpty(user.DefaultLanguage)
        ? MsSqlSR.DatabaseLanguage
        : user.DefaultLanguage;
      cbDefaultSchema.Text = user.DefaultSchema;
      cbDatabase.Text = user.Owner;
      chkAllowEncrypted.Checked = user.AllowEncryptedValueModifications;
    }
    
    private void FillComboBoxes(SqlUser sqlUser, SqlSecurity security)
    {
      SqlServerSecurity serverSecurity = security.ServerSecurity;
      cbLogin.Properties.Items.Clear();

      // When the IsSqlDatabaseInMicrosoftFabric property is true, the login list is left empty.
      if (!sqlUser.ServerInformation.GetProperty<bool>("IsSqlDatabaseInMicrosoftFabric"))
      {
        foreach (string str in _security.ServerSecurity.LoginNames)
        {
          cbLogin.Properties.Items.Add(str);
        }
      }

      var resolve = ServiceManager.GetContainer(security.ConnectionSupport.Provider).Resolve<IDbObjectCache>();
      cbDatabase.Properties.Items.Clear();
      foreach (var databaseName in resolve.GetDatabaseNames(security.ConnectionSupport))
      {
        cbDatabase.Properties.Items.Add(databaseName);
      }

      // Reset first, so a non-contained database or a hidden language editor ends with no language
      // choices at all.
      cbDefaultLanguage.Properties.DataSource = null;
      if (cbDefaultLanguage.Visible && ((SqlDatabase)sqlUser.Database).Containment)
      {
        ICollection<KeyValuePair<string, string>> languages = serverSecurity.Languages;
        // The first entry has a null key shown as the database-language caption;
        // cbDefaultLanguage_TextChanged treats index 0 as "no explicit language".
        var keyValuePairList = new List<KeyValuePair<string, string>> {new KeyValuePair<string, string>(null, MsSqlSR.DatabaseLanguage)};
        keyValuePairList.AddRange(languages);
        keyValuePairList.TrimExcess();
        cbDefaultLanguage.Properties.DataSource = keyValuePairList;
      }
    }
    
    private void ClearComboBoxes()
    {
      cbCertificate.Properties.Items.Clear();
      cbAsymmetricKey.Properties.Items.Clear();
      cbDefaultSchema.Properties.Items.Clear();
    }

    private void DetailComboBoxes(SqlUser sqlUser, SqlSecurity security, string databaseName)
    {
      // Old certificate, key and schema entries are removed first so nothing from a previously
      // chosen database remains.
      ClearComboBoxes();
      SqlDatabaseSecurity sqlDatabaseSecurity = null;
      try
      {
        // The wait indicator is stopped in finally, so it closes even when loading the database
        // security fails.
        ServiceManager.Wait.Start();
        sqlDatabaseSecurity = security.GetDbSecurity(databaseName);
      }
      catch (Exception ex)
      {
        // On failure the error is shown and sqlDatabaseSecurity stays null, so the lists stay
        // empty.
        ServiceManager.Messages.ShowError((IWin32Window) this, ex);
      }
      finally
      {
        ServiceManager.Wait.Stop();
      }

      if (sqlDatabaseSecurity == null)
        return;
      foreach (string certerificateName in sqlDatabaseSecurity.CerificateNames)
      {
        cbCertificate.Properties.Items.Add(certerificateName);
      }

      foreach (string asmKeyName in sqlDatabaseSecurity.AsmKeyNames)
      {
        cbAsymmetricKey.Properties.Items.Add(asmKeyName);
      }

      // Schemas are listed only when ServerVersionNumber is at least 9000000; below that the
      // schema list stays empty.
      if (sqlUser.ServerInformation.ServerVersionNumber < 9000000)
        return;
      foreach (string schemaName in sqlDatabaseSecurity.SchemaNames)
      {
        cbDefaultSchema.Properties.Items.Add(schemaName);
      }
    }
    #endregion

    #region util methods
    /// <summary>
    /// Returns (type, caption) pairs for cbType, skipping types the server cannot use. With
    /// &amp;&amp; binding tighter than ||, a type is skipped when any of four clauses holds. For
    /// example, at version 10000000 on a non-Azure server, WithPassword and WindowsUser are
    /// dropped, and below 9000000 every type except WithLogin is dropped.
    /// </summary>
    private List<KeyValuePair<SqlUserType, string>> GetServerTypes(IServerInformation info)
    {
      var keyValuePairList = new List<KeyValuePair<SqlUserType, string>>();
      foreach (SqlUserType sqlUserType in Enum.GetValues(typeof (SqlUserType)))
      {
        SqlUserType type = sqlUserType;
        // IsSqlAzure is read only for WithPassword and WindowsUser, and only when the version is
        // at least 11000000, because || stops at the first true operand.
        if ((type == SqlUserType.WithPassword || type == SqlUserType.WindowsUser) &&
            (info.ServerVersionNumber < 11000000 || (bool) info.GetProperty("IsSqlAzure")) ||
            type != SqlUserType.WithLogin &&
            info.ServerVersionNumber < 9000000 ||
            type == SqlUserType.FromAsymmetricKey && !info.IsPropertySupported("AsymmetricKey") ||
            type == SqlUserType.FromCertificate && !info.IsPropertySupported("Certificate"))
          continue;
        keyValuePairList.Add(new KeyValuePair<SqlUserType, string>(type, GetUserTypeStr(type)));
      }

      return keyValuePairList;
    }

    /// <summary>
    /// Checks in a fixed order: login name, then certificate, then asymmetric key, then the
    /// authentication type. A user with both a login and a certificate name is reported as
    /// WithLogin.
    /// </summary>
    private SqlUserType GetUserType(SqlUser user)
    {
      SqlUserType sqlUserType;
      if (!string.IsNullOrEmpty(user.LoginName))
        sqlUserType = SqlUserType.WithLogin;
      else if (!string.IsNullOrEmpty(user.CertificateName))
        sqlUserType = SqlUserType.FromCertificate;
      else if (!string.IsNullOrEmpty(user.AsymmetricKey))
      {
        sqlUserType = SqlUserType.FromAsymmetricKey;
      }
      else
      {
        switch (user.AutentificationType)
        {
          case AutentificationType.None:
          // Both None and SchemaOnly map to WithoutLogin, so choosing WithoutLogin in the editor
          // stores SchemaOnly.
          case AutentificationType.SchemaOnly:
            sqlUserType = SqlUserType.WithoutLogin;
            break;
          case AutentificationType.WithPassword:
            sqlUserType = SqlUserType.WithPassword;
            break;
          case AutentificationType.WindowsUser:
            sqlUserType = SqlUserType.WindowsUser;
            break;
          case AutentificationType.AzureActiveDirectoryUser:
            sqlUserType = SqlUserType.ExternalUser;
            break;
          default:
            // Any authentication value not listed here stops loading with an exception rather than
            // showing a guessed type.
            throw new InvalidOperationException("Unknown the type of authentication.");
        }
      }

      return sqlUserType;
    }

    /// <summary>
    /// Captions come from resources; a value without a case throws ArgumentException, which would
    /// also stop GetServerTypes.
    /// </summary>
    private string GetUserTypeStr(SqlUserType type)
    {
      switch (type)
      {
        case SqlUserType.FromAsymmetricKey:
          return MsSqlSR.SqlUserType_FromAsymmetricKeyCaption;
        case SqlUserType.FromCertificate:
          return MsSqlSR.SqlUserType_FromCertificateCaption;
        case SqlUserType.WindowsUser:
          return MsSqlSR.SqlUserType_WindowsUserCaption;
        case SqlUserType.WithLogin:
          return MsSqlSR.SqlUserType_WithLoginCaption;
        case SqlUserType.WithoutLogin:
          return MsSqlSR.SqlUserType_WithoutLoginCaption;
        case SqlUserType.WithPassword:
          return MsSqlSR.SqlUserType_WithPasswordCaption;
        case SqlUserType.ExternalUser:
          return MsSqlSR.SqlUserType_ExternalUserCaption;
        default:
          throw new ArgumentException();
      }
    }

    /// <summary>
    /// Everything is disabled first, and then only what fits the type is turned back on, so no
    /// editor keeps its state from a previous type.
    /// </summary>
    private void EnableEditors(SqlUserType type, SqlUser user)
    {
      cbType.Enabled = lbType.Enabled = false;
      lbDefaultSchema.Enabled = cbDefaultSchema.Enabled = lbLogin.Enabled = cbLogin.Enabled = lbCertificate.Enabled =
        cbCertificate.Enabled = lbAsymmetricKey.Enabled = cbAsymmetricKey.Enabled = lbPassword.Enabled =
          edPassword.Enabled = lbConfirmPassword.Enabled = edConfirmPassword.Enabled = chkOldPassword.Enabled =
            lbOldPassword.Enabled = edOldPassword.Enabled = lbDefaultLanguage.Enabled =
              cbDefaultLanguage.Enabled = chkAllowEncrypted.Enabled =
                lbName.Enabled = edPrivilegeGroupName.Enabled = false;
      // System users keep every editor disabled, including name and type.
      if (user.IsSystem)
        return;
      lbName.Enabled = edPrivilegeGroupName.Enabled = cbType.Enabled = lbType.Enabled = true;
      if (user.ServerInformation.IsPropertySupported("SupportsEncryptedColumns"))
        chkAllowEncrypted.Enabled = true;
      switch (type)
      {
        case SqlUserType.WithLogin:
        case SqlUserType.WindowsUser:
        // External users get the same login and schema editors as login-based users.
        case SqlUserType.ExternalUser:
          cbLogin.Enabled = lbLogin.Enabled = lbDefaultSchema.Enabled = cbDefaultSchema.Enabled = true;
          break;
        case SqlUserType.WithoutLogin:
          cbDefaultSchema.Enabled = lbDefaultSchema.Enabled = true;
          break;
        case SqlUserType.FromCertificate:
          lbCertificate.Enabled = cbCertificate.Enabled = true;
          break;
        case SqlUserType.FromAsymmetricKey:
          lbAsymmetricKey.Enabled = cbAsymmetricKey.Enabled = true;
          break;
        case SqlUserType.WithPassword:
          lbPassword.Enabled = edPassword.Enabled = lbConfirmPassword.Enabled = edConfirmPassword.Enabled =
            lbDefaultSchema.Enabled = cbDefaultSchema.Enabled = true;
          // Old password can only be given for a user that already exists on the server.
          chkOldPassword.Enabled = !user.IsNotCreated;
          break;
      }

      // This final assignment replaces the schema state set in the switch, for every type, with
      // whether SupportsSystemView is supported.
      lbDefaultSchema.Enabled = cbDefaultSchema.Enabled = LocalObject.ServerInformation.IsPropertySupported("SupportsSystemView");
      var database = (SqlDatabase) LocalObject.Database;
      // Default language is editable only for password users in a contained database.
      cbDefaultLanguage.Enabled = lbDefaultLanguage.Enabled = database.Containment && type == SqlUserType.WithPassword;
    }
    #endregion

    #region event handlers

    /// <summary>
    /// Keeps the old-password editor in step when the check box is enabled or disabled, not only
    /// when it is ticked.
    /// </summary>
    private void chkOldPassword_EnabledChanged(object sender, EventArgs e)
    {
      chkOldPassword_CheckedChanged(sender, e);
    }

    private void chkOldPassword_CheckedChanged(object sender, EventArgs e)
    {
      // The old-password editor needs the box to be both checked and enabled.
      lbOldPassword.Enabled = edOldPassword.Enabled = chkOldPassword.Checked && chkOldPassword.Enabled;
    }

    private void chkAllowEncrypted_CheckedChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(() => ((SqlUser) LocalObject).AllowEncryptedValueModifications = chkAllowEncrypted.Checked);
    }

    private void cbLogin_TextChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(() => ((SqlUser) LocalObject).LoginName = cbLogin.Text);
    }

    private void cbAsymmetricKey_TextChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(() => ((SqlUser) LocalObject).AsymmetricKey = cbAsymmetricKey.Text);
    }

    private void cbCertificate_TextChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(() => ((SqlUser) LocalObject).CertificateName = cbCertificate.Text);
    }

    private void cbDefaultSchema_TextChanged(object sender, EventArgs e)
    {
      SetPropertyByAction(() => ((SqlUser) LocalObject).DefaultSchema = cbDefaultSchema.Text);
    }

    /// <summary>
    /// ItemIndex below 1 covers both no selection (-1) and the leading database-language entry (0),
    /// and either one stores null. Index 2, for example, stores that entry's key.
    /// </summary>
    private void cbDefaultLanguage_TextChanged(object sender, EventArgs e)
    {
      if (this.cbDefaultLanguage.ItemIndex < 1)
      {
        SetPropertyByAction(() => ((SqlUser) LocalObject).DefaultLanguage = null);
      }
      else
      {
        SetPropertyByAction(() => ((SqlUser) LocalObject).DefaultLanguage = (string) cbDefaultLanguage.EditValue);
      }
    }

    private void cbType_EditValueChanged(object sender, EventArgs e)
    {
      // Skips the reset while Loading is set, so filling the page does not clear the user's login,
      // certificate or key.
      if (Loading)
        return;
      var selectedType = (SqlUserType) cbType.EditValue;
      var user = (SqlUser) LocalObject;
      EnableEditors(selectedType, (SqlUser) LocalObject);
      // Clearing these texts fires their TextChanged handlers, which write empty values back to
      // the user.
      cbCertificate.Text = cbAsymmetricKey.Text = cbLogin.Text = string.Empty;
      if (selectedType != SqlUserType.WithPassword)
      {
        cbDefaultLanguage.EditValue = MsSqlSR.DatabaseLanguage;
      }

      // IsWindowsUser is cleared first and set again only for WindowsUser. For WithLogin,
      // FromCertificate, FromAsymmetricKey and ExternalUser the authentication type is left
      // unchanged here.
      user.IsWindowsUser = false;
      if (selectedType == SqlUserType.WithPassword)
      {
        user.AutentificationType = AutentificationType.WithPassword;
      }
      else if (selectedType == SqlUserType.WindowsUser)
      {
        user.AutentificationType = AutentificationType.WindowsUser;
        user.IsWindowsUser = true;
      }
      else if (selectedType == SqlUserType.WithoutLogin)
      {
        user.AutentificationType = AutentificationType.SchemaOnly;
      }

      WasChanged = true;
      ((Control) sender).Focus();
    }

    private void cb_QueryPopUp(object sender, CancelEventArgs e)
    {
      var look = sender as LookUpEdit;
      // Sets the drop-down height to the item count, so a list of 5 types opens with 5 rows.
      look.Properties.DropDownRows = (look.Properties.DataSource as IList).Count;
    }

    private void cbDatabase_EditValueChanged(object sender, EventArgs e)
    {
      // Reads the chosen database name and reloads its certificate, key and schema lists.
      DetailComboBoxes((SqlUser) LocalObject, _security, (string) cbDatabase.EditValue);
    }
    #endregion

    #region auto-generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The BeginInit and EndInit pairs bracket the editor setup, and layout is suspended until all
    /// controls are in the grid. The grid has three columns and thirteen 28-pixel rows plus an
    /// auto-sized last row. Labels go in column 0 and editors in column 1.
    /// </summary>
    private void InitializeComponent()
    {
      cbType = new LookUpEdit();
      lbType = new LabelControl();
      chkOldPassword = new CheckEdit();
      lbOldPassword = new LabelControl();
      edOldPassword = new DPasswordEdit();
      lbLogin = new LabelControl();
      cbLogin = new ComboBoxEdit();
      chkAllowEncrypted = new CheckEdit();
      lbCertificate = new LabelControl();
      cbCertificate = new ComboBoxEdit();
      lbAsymmetricKey = new LabelControl();
      cbAsymmetricKey = new ComboBoxEdit();
      cbDefaultLanguage = new LookUpEdit();
      lbDefaultLanguage = new LabelControl();
      lbDefaultSchema = new LabelControl();
      cbDefaultSchema = new ComboBoxEdit();
      lbDatabase = new LabelControl();
      cbDatabase = new ComboBoxEdit();
      tableLayoutPanel = new TableLayoutPanel();
      ((ISupportInitialize) (cbType.Properties)).BeginInit();
      ((ISupportInitialize) (edOldPassword.Properties)).BeginInit();
      ((ISupportInitialize) (cbLogin.Properties)).BeginInit();
      ((ISupportInitialize) (cbCertificate.Properties)).BeginInit();
      ((ISupportInitialize) (cbAsymmetricKey.Properties)).BeginInit();
      ((ISupportInitialize) (cbDefaultSchema.Properties)).BeginInit();
      ((ISupportInitialize) (cbDatabase.Properties)).BeginInit();
      tableLayoutPanel.SuspendLayout();
      SuspendLayout();
      // 
      // lbName
      // 
      lbName.Margin = new Padding(4, 4, 4, 4);
      lbName.TabIndex = 0;
      // 
      // edPrivilegeGroupName
      // 
      edPrivilegeGroupName.Margin = new Padding(4, 4, 4, 4);
      edPrivilegeGroupName.Size = new System.Drawing.Size(350, 20);
      edPrivilegeGroupName.TabIndex = 1;
      // 
      // lbDatabase
      // 
      lbDatabase.Margin = new Padding(4, 4, 4, 4);
      lbDatabase.Name = "lbDatabase";
      lbDatabase.Size = new System.Drawing.Size(47, 13);
      lbDatabase.Text = "Database:";
      lbDatabase.TabIndex = 2;
      // 
      // cbDatabase
      // 
      cbDatabase.Margin = new Padding(4, 4, 4, 4);
      cbDatabase.Name = "cbDatabase";
      cbDatabase.Properties.BorderStyle = BorderStyles.Default;
      cbDatabase.Size = new System.Drawing.Size(350, 20);
      cbDatabase.TabIndex = 3;
      cbDatabase.EditValueChanged += new EventHandler(cbDatabase_EditValueChanged);
      // 
      // cbType
      // 
      cbType.Margin = new Padding(4, 4, 4, 4);
      cbType.Name = "cbType";
      cbType.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      cbType.Properties.Columns.AddRange(new[] {new LookUpColumnInfo("Value")});
      cbType.Properties.DisplayMember = "Value";
      cbType.Properties.ValueMember = "Key";
      cbType.Properties.AllowNullInput = DefaultBoolean.False;
      cbType.Properties.ShowHeader = false;
      cbType.Properties.ShowFooter = false;
      cbType.Properties.BorderStyle = BorderStyles.Default;
      cbType.Size = new System.Drawing.Size(350, 20);
      cbType.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
      cbType.EditValueChanged += new EventHandler(cbType_EditValueChanged);
      cbType.QueryPopUp += cb_QueryPopUp;
      cbType.TabIndex = 5;
      // 
      // lbType
      // 
      lbType.Margin = new Padding(4, 4, 4, 4);
      lbType.Name = "lbType";
      lbType.Size = new System.Drawing.Size(47, 13);
      lbType.Text = "Use&r type:";
      lbType.TabIndex = 4;
      // 
      // lbPassword
      // 
      lbPassword.Margin = new Padding(4, 4, 4, 4);
      lbPassword.TabIndex = 6;
      // 
      // edPassword
      // 
      edPassword.Margin = new Padding(4, 4, 4, 4);
      edPassword.Size = new System.Drawing.Size(350, 20);
      edPassword.TabIndex = 7;
      // 
      // lbConfirmPassword
      // 
      lbConfirmPassword.Margin = new Padding(4, 4, 4, 4);
      lbConfirmPassword.TabIndex = 8;
      // 
      // edConfirmPassword
      // 
      edConfirmPassword.Margin = new Padding(4, 4, 4, 4);
      edConfirmPassword.Size = new System.Drawing.Size(350, 20);
      edConfirmPassword.TabIndex = 9;
      // 
      // chkOldPassword
      // 
      chkOldPassword.Margin = new Padding(4, 4, 4, 4);
      chkOldPassword.Name = "chkOldPassword";
      chkOldPassword.Properties.AutoWidth = true;
      chkOldPassword.TabIndex = 10;
      chkOldPassword.Text = "Specif&y old password";
      chkOldPassword.EnabledChanged += chkOldPassword_EnabledChanged;
      chkOldPassword.CheckedChanged += new EventHandler(chkOldPassword_CheckedChanged);
      // 
      // lbOldPassword
      // 
      lbOldPassword.Margin = new Padding(4, 4, 4, 4);
      lbOldPassword.Name = "lbOldPassword";
      lbOldPassword.Size = new System.Drawing.Size(43, 13);
      lbOldPassword.Text = "&Old password:";
      lbOldPassword.TabIndex = 11;
      // 
      // edOldPassword
      // 
      edOldPassword.Name = "edOldPassword";
      edOldPassword.Size = new System.Drawing.Size(350, 20);
      edOldPassword.TabIndex = 12;
      edOldPassword.EditValue = null;
      // 
      // lbLogin
      // 
      lbLogin.Margin = new Padding(4, 4, 4, 4);
      lbLogin.Name = "lbLogin";
      lbLogin.Size = new System.Drawing.Size(43, 13);
      lbLogin.Text = "&Login name:";
      lbLogin.TabIndex = 13;
      // 
      // cbLogin
      // 
      cbLogin.Margin = new Padding(4, 4, 4, 4);
      cbLogin.Name = "cbLogin";
      cbLogin.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      cbLogin.Size = new System.Drawing.Size(350, 20);
      cbLogin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      cbLogin.TabIndex = 14;
      cbLogin.TextChanged += new EventHandler(cbLogin_TextChanged);
      // 
      // lbCertificate
      // 
      lbCertificate.Margin = new Padding(4, 4, 4, 4);
      lbCertificate.Name = "lbCertificate";
      lbCertificate.Size = new System.Drawing.Size(43, 13);
      lbCertificate.Text = "Cert&ificate name:";
      lbCertificate.TabIndex = 15;
      // 
      // cbCertificate
      // 
      cbCertificate.Dock = DockStyle.Fill;
      cbCertificate.Margin = new Padding(4, 4, 4, 4);
      cbCertificate.Name = "cbCertificate";
      (cbCertificate.Properties).AutoHeight = true;
      cbCertificate.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      cbCertificate.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      cbCertificate.Size = new System.Drawing.Size(350, 20);
      cbCertificate.TabIndex = 16;
      cbCertificate.TextChanged += new EventHandler(cbCertificate_TextChanged);
      // 
      // lbAsymmetricKey
      // 
      lbAsymmetricKey.Margin = new Padding(4, 4, 4, 4);
      lbAsymmetricKey.Name = "lbAsymmetricKey";
      lbAsymmetricKey.Size = new System.Drawing.Size(43, 13);
      lbAsymmetricKey.Text = "Asymmetric &key name:";
      lbAsymmetricKey.TabIndex = 17;
      // 
      // cbAsymmetricKey
      // 
      cbAsymmetricKey.Dock = DockStyle.Fill;
      cbAsymmetricKey.Margin = new Padding(4, 4, 4, 4);
      cbAsymmetricKey.Name = "cbAsymmetricKey";
      cbAsymmetricKey.Properties.AutoHeight = true;
      cbAsymmetricKey.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      cbAsymmetricKey.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      cbAsymmetricKey.Size = new System.Drawing.Size(350, 20);
      cbAsymmetricKey.TabIndex = 18;
      cbAsymmetricKey.TextChanged += new EventHandler(cbAsymmetricKey_TextChanged);
      // 
      // cbDefaultLanguage
      // 
      cbDefaultLanguage.Margin = new Padding(4, 4, 4, 4);
      cbDefaultLanguage.Name = "cbDefaultLanguage";
      cbDefaultLanguage.Size = new System.Drawing.Size(350, 20);
      cbDefaultLanguage.TabIndex = 20;
      cbDefaultLanguage.TextChanged += new EventHandler(cbDefaultLanguage_TextChanged);
      cbDefaultLanguage.Properties.BorderStyle = BorderStyles.Default;
      cbDefaultLanguage.Properties.DisplayMember = "Value";
      cbDefaultLanguage.Properties.ValueMember = "Key";
      cbDefaultLanguage.Properties.AllowNullInput = DefaultBoolean.False;
      cbDefaultLanguage.Properties.Columns.Clear();
      cbDefaultLanguage.Properties.Columns.Add(new LookUpColumnInfo("Value"));
      cbDefaultLanguage.Properties.NullText = string.Empty;
      cbDefaultLanguage.Properties.ShowFooter = false;
      cbDefaultLanguage.Properties.ShowHeader = false;
      cbDefaultLanguage.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      // 
      // lbDefaultLanguage
      // 
      lbDefaultLanguage.Margin = new Padding(4, 4, 4, 4);
      lbDefaultLanguage.Name = "lbDefaultLanguage";
      lbDefaultLanguage.Size = new System.Drawing.Size(82, 13);
      lbDefaultLanguage.Text = "Default lan&guage:";
      lbDefaultLanguage.TabIndex = 19;
      // 
      // lbDefaultSchema
      // 
      lbDefaultSchema.Margin = new Padding(4, 4, 4, 4);
      lbDefaultSchema.Name = "lbDefaultSchema";
      lbDefaultSchema.Size = new System.Drawing.Size(74, 13);
      lbDefaultSchema.Text = "Defa&ult schema:";
      lbDefaultSchema.TabIndex = 21;
      // 
      // cbDefaultSchema
      // 
      cbDefaultSchema.Margin = new Padding(4, 4, 4, 4);
      cbDefaultSchema.Name = "cbDefaultSchema";
      cbDefaultSchema.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      cbDefaultSchema.Size = new System.Drawing.Size(350, 20);
      cbDefaultSchema.TabIndex = 22;
      cbDefaultSchema.TextChanged += new EventHandler(cbDefaultSchema_TextChanged);
      //
      // chkAllowEncrypted
      //
      chkAllowEncrypted.Name = "chkAllowEncrypted";
      chkAllowEncrypted.Location = new System.Drawing.Point(136, 390);
      chkAllowEncrypted.Text = "Allow &encrypted value modifications";
      chkAllowEncrypted.CheckedChanged += new EventHandler(chkAllowEncrypted_CheckedChanged);
      chkAllowEncrypted.TabIndex = 23;
      chkAllowEncrypted.Properties.AutoWidth = true;
      // 
      // tableLayoutPanel
      // 
      tableLayoutPanel.ColumnCount = 3;
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
      tableLayoutPanel.Controls.Add(lbName, 0, 0);
      tableLayoutPanel.Controls.Add(edPrivilegeGroupName, 1, 0);
      tableLayoutPanel.Controls.Add(lbDatabase, 0, 1);
      tableLayoutPanel.Controls.Add(cbDatabase, 1, 1);
      tableLayoutPanel.Controls.Add(lbType, 0, 2);
      tableLayoutPanel.Controls.Add(cbType, 1, 2);
      tableLayoutPanel.Controls.Add(lbPassword, 0, 3);
      tableLayoutPanel.Controls.Add(edPassword, 1, 3);
      tableLayoutPanel.Controls.Add(lbConfirmPassword, 0, 4);
      tableLayoutPanel.Controls.Add(edConfirmPassword, 1, 4);
      tableLayoutPanel.Controls.Add(chkOldPassword, 1, 5);
      tableLayoutPanel.Controls.Add(lbOldPassword, 0, 6);
      tableLayoutPanel.Controls.Add(edOldPassword, 1, 6);
      tableLayoutPanel.Controls.Add(lbLogin, 0, 7);
      tableLayoutPanel.Controls.Add(cbLogin, 1, 7);
      tableLayoutPanel.Controls.Add(lbCertificate, 0, 8);
      tableLayoutPanel.Controls.Add(cbCertificate, 1, 8);
      tableLayoutPanel.Controls.Add(lbAsymmetricKey, 0, 9);
      tableLayoutPanel.Controls.Add(cbAsymmetricKey, 1, 9);
      tableLayoutPanel.Controls.Add(lbDefaultLanguage, 0, 10);
      tableLayoutPanel.Controls.Add(cbDefaultLanguage, 1, 10);
      tableLayoutPanel.Controls.Add(lbDefaultSchema, 0, 11);
      tableLayoutPanel.Controls.Add(cbDefaultSchema, 1, 11);
      tableLayoutPanel.Controls.Add(chkAllowEncrypted, 1, 12);
      tableLayoutPanel.Dock = DockStyle.Fill;
      tableLayoutPanel.Margin = new Padding(0, 0, 0, 0);
      tableLayoutPanel.Name = "tableLayoutPanel";
      tableLayoutPanel.Padding = new Padding(8);
      tableLayoutPanel.RowCount = 14;
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
      tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 100F));
      tableLayoutPanel.Size = new System.Drawing.Size(100, 320);
      tableLayoutPanel.TabIndex = 0;
      // 
      // SqlUserEditorGeneralPage
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tableLayoutPanel);
      Name = "SqlUserEditorGeneralPage";
      ((ISupportInitialize) (cbType.Properties)).EndInit();
      ((ISupportInitialize) (edOldPassword.Properties)).EndInit();
      ((ISupportInitialize) (cbLogin.Properties)).EndInit();
      ((ISupportInitialize) (cbCertificate.Properties)).EndInit();
      ((ISupportInitialize) (cbAsymmetricKey.Properties)).EndInit();
      ((ISupportInitialize) (cbDefaultSchema.Properties)).EndInit();
      ((ISupportInitialize) (cbDatabase.Properties)).EndInit();
      tableLayoutPanel.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
    #region captions

    /// <summary>
    /// Replaces the texts set in InitializeComponent with resource strings, so it must run after
    /// it, as the constructor does.
    /// </summary>
    private void SetCaption()
    {
      lbType.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbType_Text;
      lbDefaultLanguage.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbDefaultLanguage_Text;
      lbDefaultSchema.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbDefaultSchema_Text;
      chkOldPassword.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_chkOldPassword_Text;
      lbOldPassword.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbOldPassword_Text;
      lbLogin.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbLogin_Text;
      lbCertificate.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbCertificate_Text;
      lbAsymmetricKey.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbAsymmetricKey_Text;
      lbDatabase.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_lbDatabase_Text;
      chkAllowEncrypted.Text = SqlObjectEditorsRes.SqlUserEditorGeneralPage_chkAllowEncrypted_Text;
    }

    #endregion
  }
}
