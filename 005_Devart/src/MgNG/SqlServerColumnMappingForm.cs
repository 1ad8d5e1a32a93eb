/*
 * Rates how a source column maps onto a destination column for the SQL Server column-mapping form.
 * It produces both an image index and a message from the same SqlTypesCompatibility check, so the
 * picture and the text follow the same branches.
 */
using System.Globalization;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace MgNG
{
    internal class SqlServerColumnMappingForm : SchemaComparisonCustomColumnMappingForm
    {
        public SqlServerColumnMappingForm(IIocContainer container) : base(container)
        {
        }
        protected override int GetCompatibilityImage(DbColumn srcColumn, DbColumn dstColumn)
        {
            // A column with no destination is unmapped and gets its own image before any type
            // check runs.
            if (dstColumn == null)
                return 22;

            TypesCompatibility typesCompatibility = new SqlTypesCompatibility();
            // The destination column is passed first. A DataLost flag or a missing OK flag both
            // yield 20, and only a conversion with no data loss and the OK flag set reaches 70.
            ConversionFlags convFlags = typesCompatibility.IsTypesCompatible(dstColumn, srcColumn);

            if ((convFlags & ConversionFlags.DataLost) == ConversionFlags.DataLost)
                return 20;
            else if ((convFlags & ConversionFlags.OK) != ConversionFlags.OK)
                return 20;

            return 70;
        }
        protected override string GetCompatibilityMessage(DbColumn srcColumn, DbColumn dstColumn)
        {
            if (dstColumn == null)
                return string.Format(CultureInfo.InvariantCulture, CompareSR.ComparisonColumnUnmapped, srcColumn);

            TypesCompatibility typesCompatibility = new SqlTypesCompatibility();
            ConversionFlags convFlags = typesCompatibility.IsTypesCompatible(dstColumn, srcColumn);

            // Branches match GetCompatibilityImage: data loss is reported first, and any other
            // conversion lacking the OK flag is reported as a table rebuild naming the destination
            // column.
            if ((convFlags & ConversionFlags.DataLost) == ConversionFlags.DataLost)
                return string.Format(CultureInfo.CurrentCulture, CompareSR.SchemaCompareWarning_DataLossDescription, dstColumn.Name);
            else if ((convFlags & ConversionFlags.OK) != ConversionFlags.OK)
                return string.Format(CultureInfo.CurrentCulture, MsSqlSR.SchemaCompareWarning_TableNameRebuild, ((DbObject)dstColumn).Name);

            return string.Format(CultureInfo.InvariantCulture, CompareSR.ComparisonColumnCompatible, srcColumn, dstColumn);
        }
    }
}
