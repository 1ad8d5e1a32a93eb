/*
 * Extends the column reader with sensitivity classifications: when IGVb() is true, each column row
 * is checked for a classification before the base column handling runs.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class ColumnsInTablesAndViewsModelReader : nG9n
    {
 public ColumnsInTablesAndViewsModelReader() : base(DbObjectType.Table) 
 {
 }

 protected override void bGTE(IDataReader d, SqlColumnModel column)
 {
 if (this.IGVb())
 {
 this.ReadSensitivityClassification(column, d);
 }
 base.bGTE(d, column);
 }

 private void ReadSensitivityClassification(SqlColumnModel column, IDataReader reader)
 {
 var ordinal = reader.GetOrdinal("sensitivity_rank");
 // A DBNull rank means the column has no classification, so nothing is attached.
 if (reader.IsDBNull(ordinal))
 {
 return;
 }

 // The label and information type fields become null when DBNull, since the as cast to string
 // fails.
 var sen = new SqlSensitivityClassificationModel(this.oGBa())
 {
 Rank = (SensitivityRank)reader.GetByte(ordinal),
 Label = reader["label"] as string,
 LabelId = reader["label_id"] as string,
 InformationType = reader["information_type"] as string,
 InformationTypeId = reader["information_type_id"] as string
 };

 // The classification takes the column's root, parent and parent object, and gets a reference back
 // to the column itself.
 sen.RootUID = column.RootUID;
 sen.ParentUID = column.ParentUID;
 sen.Parent = column.Parent;
 sen.AddReference(this.UGBP(column.Name, DbObjectType.Column, column, (DbObjectReferenceType)536));
 column.SensitivityClassification = sen;
 }
 }
}
