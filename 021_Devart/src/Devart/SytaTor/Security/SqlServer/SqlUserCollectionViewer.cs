using Devart.SytaTor.SqlServer;
using System.Data;
using System;
using System.Windows.Forms;
using Devart.SytaTor.DbObjects;
using System.ComponentModel;
using System.Drawing;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Represents the list viewer for SQL Server users.
	/// </summary>
	public class SqlUserCollectionViewer : DbObjectCollectionViewer
	{
		/// <summary>Initializes a new instance.</summary>
		public SqlUserCollectionViewer() : base()
		{
			InitializeComponent();
			InitStrings();
            // The DataColumn names are set from the static fields after InitializeComponent, so a
            // subclass that changes those fields before construction changes the column names the
            // grid binds to.
            colLoginName.ColumnName = columnLoginName;
            colCertificateName.ColumnName = columnCertificateName;
            colAsmKeyName.ColumnName = columnAsmKeyName;
            colDefaultLanguage.ColumnName = columnDefaultLanguage;
            colDefaultSchema.ColumnName = columnDefaultSchema;
		}

		/// <summary>
		/// Creates the object for the visualization in a list.
		/// </summary>
		/// <param name="dbObject"></param>
		/// <returns>
		/// An array of values for creating a new DataRow.
		/// </returns>
		/// <remarks>
		/// This method should be overridden to obtain the desired appearance of the list of entries without losing the possibility of the inline editing.
		/// </remarks>
		protected override object[] GetDbObjectRow(DbObject dbObject)
		{
			if (dbObject is SqlUser)
			{
				SqlUser user = (SqlUser)dbObject;
				// Value order must match the table's column order: name and the object itself from
				// the base table, then login, schema, language, certificate and key as added in
				// InitializeComponent.
				return new object[] { user.Name, user, user.LoginName, user.DefaultSchema, user.DefaultLanguage, user.CertificateName, user.AsymmetricKey };
			}
			// Objects that are not SqlUser produce no row values.
			return null;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.colCertificateName = new DataColumn();
			this.colAsmKeyName = new DataColumn();
			this.colDefaultSchema = new DataColumn();
			this.colDefaultLanguage = new DataColumn();
			this.colLoginName = new DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // dtDbObjects
            // 
            this.dtDbObjects.Columns.AddRange(new System.Data.DataColumn[] {
            this.colLoginName,
            this.colDefaultSchema,
            this.colDefaultLanguage,
            this.colCertificateName,
            this.colAsmKeyName});
			// 
			// colLoginName
			// 
			this.colLoginName.DataType = typeof(System.String);
			this.colLoginName.DefaultValue = string.Empty;
			// 
			// colDefaultSchema
			// 
			this.colDefaultSchema.DataType = typeof(System.String);
			this.colDefaultSchema.DefaultValue = string.Empty;
			// 
			// colDefaultLanguage
			// 
			this.colDefaultLanguage.DataType = typeof(System.String);
			this.colDefaultLanguage.DefaultValue = string.Empty;
			// 
			// colCertificateName
			// 
			this.colCertificateName.DefaultValue = string.Empty;
			this.colCertificateName.DataType = typeof(System.String);
			// 
			// colAsmKeyName
			// 
			this.colAsmKeyName.DefaultValue = string.Empty;
			this.colAsmKeyName.DataType = typeof(System.String);
			// 
			// colLoginName
			// 
			this.colLoginName.Caption = "Login Name";
			// 
			// colDefaultSchema
			// 
			this.colDefaultSchema.Caption = "Default Schema";
			// 
			// colDefaultLanguage
			// 
			this.colDefaultLanguage.Caption = "Default Language";
			// 
			// colCertificateName
			// 
			this.colCertificateName.Caption = "Certificate Name";
			// 
			// colAsmKeyName
			// 
			this.colAsmKeyName.Caption = "Asymmetric Key Name";
			// 
			// SqlUserCollectionViewer
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "SqlUserCollectionViewer";
            ((System.ComponentModel.ISupportInitialize)(this.dtDbObjects)).EndInit();
            this.ResumeLayout(false);
        }

		private void InitStrings()
		{
			// Runs after InitializeComponent so the resource captions replace the literal captions
			// set by the designer.
			colLoginName.Caption = SqlSecurityManagerRes.SqlUserCollectionViewer_colLoginName_Caption;
			colDefaultSchema.Caption = SqlSecurityManagerRes.SqlUserCollectionViewer_colDefaultSchema_Caption;
			colDefaultLanguage.Caption = SqlSecurityManagerRes.SqlUserCollectionViewer_colDefaultLanguage_Caption;
			colCertificateName.Caption = SqlSecurityManagerRes.SqlUserCollectionViewer_colCertificateName_Caption;
			colAsmKeyName.Caption = SqlSecurityManagerRes.SqlUserCollectionViewer_colAsmKeyName_Caption;
		}

		/// <summary>
		/// The name of LoginName Column.
		/// </summary>
		protected static string columnLoginName = "LoginName";

		/// <summary>
		/// The name of CertificateName Column.
		/// </summary>
		protected static string columnCertificateName = "CertificateName";

		/// <summary>
		/// The name of AsyKeyName Column.
		/// </summary>
		protected static string columnAsmKeyName = "AsymmericKeyName";

		/// <summary>
		/// The name of DefaultSchema Column.
		/// </summary>
		protected static string columnDefaultSchema = "DefaultSchema";

		/// <summary>
		/// The name of DefaultLanguage Column.
		/// </summary>
		protected static string columnDefaultLanguage = "DefaultLanguage";
		/// <summary>
		/// These columns are created in InitializeComponent and appended after the base table's
		/// columns.
		/// </summary>
		private DataColumn colCertificateName;
		private DataColumn colAsmKeyName;
		private DataColumn colDefaultSchema;
		private DataColumn colDefaultLanguage;
		private DataColumn colLoginName;
		private IContainer components = null;
	}
}
