/*
 * Lists SQL Server logins as rows of the inherited dtDbObjects table. InitializeComponent creates
 * ten typed columns with defaults. The constructor then swaps their captions for resource strings
 * and names each column from the static name fields. GetDbObjectRow turns each SqlLogin into a
 * positional value array whose order must match the column order, and returns null for any other
 * object.
 */
#nullable disable
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlLoginCollectionViewer : DbObjectCollectionViewer
  {
    /// <summary>
    /// These static fields are read in the constructor and are not readonly, so reassigning one
    /// changes the column names of every viewer built afterwards.
    /// </summary>
    protected static string columnSid = "Sid";
    protected static string columnType = "Type";
    protected static string columnDisabled = "IsDisabled";
    protected static string columnPassword = "Password";
    protected static string columnDefaultDatabaseName = "DefaultDbName";
    protected static string columnDefaultLanguageName = "DefaultLangName";
    protected static string columnCredentialName = "CredentialsName";
    protected static string columnPolicyChecked = "IsPolicyChecked";
    protected static string columnExpirationChecked = "IsExpirationChecked";
    protected static string columnCreated = "Created";

    public SqlLoginCollectionViewer()
    {
      InitializeComponent();
      RegisterCaptions();
      // InitializeComponent adds the columns without setting ColumnName, so they are named here,
      // after they are already in dtDbObjects.
      columnSID.ColumnName = columnSid;
      columnTYPE.ColumnName = columnType;
      columnDISABLED.ColumnName = columnDisabled;
      columnDEFAULTDATABASENAME.ColumnName = columnDefaultDatabaseName;
      columnDEFAULTLANGUAGENAME.ColumnName = columnDefaultLanguageName;
      columnCREDENTIALNAME.ColumnName = columnCredentialName;
      columnPOLCHECKED.ColumnName = columnPolicyChecked;
      columnEXPCHECKED.ColumnName = columnExpirationChecked;
      columnCREATED.ColumnName = columnCreated;
      columnPASSWORD.ColumnName = columnPassword;
    }

    protected override object[] GetDbObjectRow(DbObjects.DbObject dbObject)
    {
      if (dbObject is DbObjects.SqlServer.SqlLogin)
      {
        DbObjects.SqlServer.SqlLogin sqlLogin = (DbObjects.SqlServer.SqlLogin) dbObject;
        // Positions 3 to 12 follow the order in which InitializeComponent adds the columns (Type,
        // Disabled, SID, Password, database, language, policy, expiration, credential, created),
        // not the field order. The two values before them are the name and the object itself.
        // Disabled holds the negation of IsEnabled, so an enabled login shows false.
        return new object[12]
        {
          sqlLogin.Name,
          dbObject,
          sqlLogin.LoginType.ToString(),
          !sqlLogin.IsEnabled,
          sqlLogin.SID,
          sqlLogin.Password,
          sqlLogin.DefaultDatabase,
          sqlLogin.DefaultLanguage,
          sqlLogin.NeedCheckPolicy,
          sqlLogin.NeedCheckExpiration,
          sqlLogin.CredentialName,
          sqlLogin.CreateDate
        };
      }
      // Any object that is not a SqlLogin yields null instead of a row.
      return (object[]) null;
    }

    #region Component Designer generated code

    private System.Data.DataColumn columnSID;
    private System.Data.DataColumn columnTYPE;
    private System.Data.DataColumn columnDISABLED;
    private System.Data.DataColumn columnDEFAULTDATABASENAME;
    private System.Data.DataColumn columnDEFAULTLANGUAGENAME;
    private System.Data.DataColumn columnCREDENTIALNAME;
    private System.Data.DataColumn columnPOLCHECKED;
    private System.Data.DataColumn columnEXPCHECKED;
    private System.Data.DataColumn columnCREATED;
    private System.Data.DataColumn columnPASSWORD;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the ten columns, adds them between BeginInit and EndInit, and gives each a type and
    /// default: empty string for text and false for the three Boolean columns. The captions set
    /// here are replaced later by RegisterCaptions.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.columnSID = new System.Data.DataColumn();
      this.columnTYPE = new System.Data.DataColumn();
      this.columnDISABLED = new System.Data.DataColumn();
      this.columnDEFAULTDATABASENAME = new System.Data.DataColumn();
      this.columnDEFAULTLANGUAGENAME = new System.Data.DataColumn();
      this.columnCREDENTIALNAME = new System.Data.DataColumn();
      this.columnPOLCHECKED = new System.Data.DataColumn();
      this.columnEXPCHECKED = new System.Data.DataColumn();
      this.columnCREATED = new System.Data.DataColumn();
      this.columnPASSWORD = new System.Data.DataColumn();
      ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).BeginInit();
      this.SuspendLayout();
      // 
      // dtDbObjects
      // 
      this.dtDbObjects.Columns.AddRange(new System.Data.DataColumn[] {
            this.columnTYPE,
            this.columnDISABLED,
            this.columnSID,
            this.columnPASSWORD,
            this.columnDEFAULTDATABASENAME,
            this.columnDEFAULTLANGUAGENAME,
            this.columnPOLCHECKED,
            this.columnEXPCHECKED,
            this.columnCREDENTIALNAME,
            this.columnCREATED});
      // 
      // columnTYPE
      // 
      this.columnTYPE.DataType = typeof(string);
      this.columnTYPE.DefaultValue = "";
      // 
      // columnDISABLED
      // 
      this.columnDISABLED.DataType = typeof(bool);
      this.columnDISABLED.DefaultValue = ((object)(false));
      // 
      // columnSID
      // 
      this.columnSID.DataType = typeof(string);
      this.columnSID.DefaultValue = "";
      // 
      // columnPASSWORD
      // 
      this.columnPASSWORD.DataType = typeof(string);
      this.columnPASSWORD.DefaultValue = "";
      // 
      // columnDEFAULTDATABASENAME
      // 
      this.columnDEFAULTDATABASENAME.DataType = typeof(string);
      this.columnDEFAULTDATABASENAME.DefaultValue = "";
      // 
      // columnDEFAULTLANGUAGENAME
      // 
      this.columnDEFAULTLANGUAGENAME.DataType = typeof(string);
      this.columnDEFAULTLANGUAGENAME.DefaultValue = "";
      // 
      // columnPOLCHECKED
      // 
      this.columnPOLCHECKED.DataType = typeof(bool);
      this.columnPOLCHECKED.DefaultValue = ((object)(false));
      // 
      // columnEXPCHECKED
      // 
      this.columnEXPCHECKED.DataType = typeof(bool);
      this.columnEXPCHECKED.DefaultValue = ((object)(false));
      // 
      // columnCREDENTIALNAME
      // 
      this.columnCREDENTIALNAME.DataType = typeof(string);
      this.columnCREDENTIALNAME.DefaultValue = "";
      // 
      // columnCREATED
      // 
      this.columnCREATED.DataType = typeof(string);
      this.columnCREATED.DefaultValue = "";
      // 
      // columnSID
      // 
      this.columnSID.Caption = "SID";
      // 
      // columnPASSWORD
      // 
      this.columnPASSWORD.Caption = "Password";
      // 
      // columnTYPE
      // 
      this.columnTYPE.Caption = "Type";
      // 
      // columnDISABLED
      // 
      this.columnDISABLED.Caption = "Is Disabled";
      // 
      // columnDEFAULTDATABASENAME
      // 
      this.columnDEFAULTDATABASENAME.Caption = "Default Database";
      // 
      // columnDEFAULTLANGUAGENAME
      // 
      this.columnDEFAULTLANGUAGENAME.Caption = "Default Language";
      // 
      // columnPOLCHECKED
      // 
      this.columnPOLCHECKED.Caption = "Is policy checked";
      // 
      // columnEXPCHECKED
      // 
      this.columnEXPCHECKED.Caption = "Is expiration checked";
      // 
      // columnCREDENTIALNAME
      // 
      this.columnCREDENTIALNAME.Caption = "Credential name";
      // 
      // columnCREATED
      // 
      this.columnCREATED.Caption = "Created";
      // 
      // SqlLoginCollectionViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlLoginCollectionViewer";
      ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Runs right after InitializeComponent, so these resource strings are the captions actually
    /// shown.
    /// </summary>
    private void RegisterCaptions()
    {
      columnSID.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colSid_Caption;
      columnPASSWORD.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colPassword_Caption;
      columnTYPE.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colType_Caption;
      columnDISABLED.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colDisabled_Caption;
      columnDEFAULTDATABASENAME.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colDefaultDatabaseName_Caption;
      columnDEFAULTLANGUAGENAME.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colDefaultLanguageName_Caption;
      columnPOLCHECKED.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colPolicyChecked_Caption;
      columnEXPCHECKED.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colExpirationChecked_Caption;
      columnCREDENTIALNAME.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colCredentialName_Caption;
      columnCREATED.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlLoginCollectionViewer_colCreated_Caption;
    }
  }
}
