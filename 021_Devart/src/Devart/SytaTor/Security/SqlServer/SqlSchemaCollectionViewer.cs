/*
 * Lists SQL Server schemas in the inherited dtDbObjects table with one added Principal column,
 * whose name comes from a static field and whose caption comes from MsSqlSR. GetDbObjectRow yields
 * name, object and principal name for a SqlSchema and null for anything else.
 */
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Security;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor.Security.SqlServer
{
  internal class SqlSchemaCollectionViewer : DbObjectCollectionViewer
  {
    private DataColumn columnPRINCIPAL;

    protected static string columnPrincipal = "Principal";

    public SqlSchemaCollectionViewer()
    {
      InitializeComponent();
      columnPRINCIPAL.ColumnName = columnPrincipal;
      columnPRINCIPAL.Caption = MsSqlSR.Principal;
    }

    private void InitializeComponent()
    {
      this.columnPRINCIPAL = new DataColumn();
      ((System.ComponentModel.ISupportInitialize) (this.dtDbObjects)).BeginInit();
      this.SuspendLayout();
      // 
      // dtDbObjects
      // 
      this.dtDbObjects.Columns.AddRange(new System.Data.DataColumn[]
        {
          this.columnPRINCIPAL
        });
      // 
      // columnPrincipal
      // 
      this.columnPRINCIPAL.DataType = typeof (string);
      this.columnPRINCIPAL.DefaultValue = "";

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SqlSchemaCollectionViewer";
      ((System.ComponentModel.ISupportInitialize) (this.dtDbObjects)).EndInit();
      this.ResumeLayout(false);
    }

    protected override object[] GetDbObjectRow(DbObject dbObject)
    {
      if (dbObject is SqlSchema)
      {
        // The preceding is check guarantees this cast is non-null.
        SqlSchema s = dbObject as SqlSchema;
        return new object[]
          {
            s.Name,
            s,
            s.PrincipalName
          };
      }

      return null;
    }
  }
}
