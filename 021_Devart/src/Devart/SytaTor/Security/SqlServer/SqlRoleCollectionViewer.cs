/*
 * Lists SQL Server roles in the inherited dtDbObjects table with two extra columns, default schema
 * and a system flag. The constructor builds the columns, applies resource captions, and names the
 * columns from static fields. GetDbObjectRow maps each SqlRole to a positional array and returns
 * null for other objects.
 */
#nullable disable
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security.Sql;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Devart.SytaTor.Security.SqlServer
{
  public class SqlRoleCollectionViewer : DbObjectCollectionViewer
  {
    protected static string columnIsSystem = "IsSystem";
    protected static string columnDefaultSchema = "DefaultSchema";

    public SqlRoleCollectionViewer()
    {
      InitializeComponent();
      RegisterCaptions();
      // The designer adds both columns unnamed, so the names are applied here.
      columnIS_SYSTEM.ColumnName = columnIsSystem;
      columnDEFAULT_SCHEMA.ColumnName = columnDefaultSchema;
    }

    protected override object[] GetDbObjectRow(DbObjects.DbObject dbObject)
    {
      if (dbObject is SqlRole)
      {
        SqlRole sqlRole = (SqlRole) dbObject;
        // After the name and the object come DefaultSchema and then IsSystem, matching the order
        // in which InitializeComponent adds the columns; swapping either side misplaces the
        // values.
        return new object[4]
        {
          sqlRole.Name,
          dbObject,
          sqlRole.DefaultSchema,
          sqlRole.IsSystem
        };
      }
      // Objects that are not SqlRole give null instead of a row.
      return (object[]) null;
    }

    #region Component Designer generated code

    private DataColumn columnIS_SYSTEM;
    private DataColumn columnDEFAULT_SCHEMA;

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
    /// Creates both columns between BeginInit and EndInit with defaults of empty string and false;
    /// the captions set here are overwritten by RegisterCaptions.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.columnIS_SYSTEM = new System.Data.DataColumn();
      this.columnDEFAULT_SCHEMA = new System.Data.DataColumn();
      ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).BeginInit();
      this.SuspendLayout();
      // 
      // dtDbObjects
      // 
      this.dtDbObjects.Columns.AddRange(new System.Data.DataColumn[] {
            this.columnDEFAULT_SCHEMA,
            this.columnIS_SYSTEM});
      // 
      // columnIS_SYSTEM
      // 
      this.columnIS_SYSTEM.DataType = typeof(bool);
      this.columnIS_SYSTEM.DefaultValue = ((object)(false));
      // 
      // columnDEFAULT_SCHEMA
      // 
      this.columnDEFAULT_SCHEMA.DataType = typeof(string);
      this.columnDEFAULT_SCHEMA.DefaultValue = "";
      // 
      // columnIS_SYSTEM
      // 
      this.columnIS_SYSTEM.Caption = "Is System";
      // 
      // columnDEFAULT_SCHEMA
      // 
      this.columnDEFAULT_SCHEMA.Caption = "Default Schema";

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlRoleCollectionViewer";
      ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private void RegisterCaptions()
    {
      columnIS_SYSTEM.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlRoleCollectionViewer_colIsSystem_Caption;
      columnDEFAULT_SCHEMA.Caption = Devart.SytaTor.SqlServer.SqlSecurityManagerRes.SqlRoleCollectionViewer_colDefaultSchema_Caption;
    }
  }
}
