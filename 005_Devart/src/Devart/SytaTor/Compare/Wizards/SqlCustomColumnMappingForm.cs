using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Provides functionality for creating custom mapping of columns.
	/// </summary>
	public sealed class SqlCustomColumnMappingForm : DataComparisonCustomColumnMappingForm
	{
		public SqlCustomColumnMappingForm(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// Provides property grid rows for details of the source and target columns.
		/// </summary>
		/// <param name="source">Source column.</param>
		/// <param name="target">Target column.</param>
		/// <param name="description">Description of the property.</param>
		/// <param name="sourceVal">Source property value.</param>
		/// <param name="targetVal">Target property value.</param>
		protected override object[] GetPropertyRowForColumnDetails(DbColumn source, DbColumn target, string description, object sourceVal, object targetVal)
		{
			// Checks the description text exactly and case-sensitively; other rows pass through
			// unchanged except Length.
			if (string.Equals(description, "Data Type"))					// data types in MS SQL can be CLR or shared types; so checking for default SQL types is not enough
			{
				SqlColumnType sourceDt = null;
				SqlColumnType targetDt = null;
				if (source != null)
				{
					sourceDt = source.DataType as SqlColumnType;
				}
				if (target != null)
				{
					targetDt = target.DataType as SqlColumnType;
				}
				if (sourceDt != null)
				{
					// CLR types and XML types bound to a schema collection are shown by their
					// fully qualified name instead of the default value.
					if (sourceDt.IsClr || !string.IsNullOrEmpty(sourceDt.XmlSchemaCollection))
					{
						sourceVal = NameConverter.Build(SchemaObjectNameFormat.FullyQualified, sourceDt.SchemaName, sourceDt.Name);
					}
				}
				if (targetDt != null && (targetDt.IsClr || !string.IsNullOrEmpty(targetDt.XmlSchemaCollection)))
				{
					targetVal = NameConverter.Build(SchemaObjectNameFormat.FullyQualified, targetDt.SchemaName, targetDt.Name);
				}
			}
			else if (string.Equals(description, "Length"))
			{
				// A negative length means max, e.g. -1 for nvarchar(max) is shown as "max".
				if (sourceVal != null && (int)sourceVal < 0)
				{
					sourceVal = "max";
				}
				// An empty string target value is left as it is; any other non-int value throws on
				// the cast.
				if (!string.Empty.Equals(targetVal) && (int)targetVal < 0)
				{
					targetVal = "max";
				}
			}
			return base.GetPropertyRowForColumnDetails(source, target, description, sourceVal, targetVal);
		}
	}

}
