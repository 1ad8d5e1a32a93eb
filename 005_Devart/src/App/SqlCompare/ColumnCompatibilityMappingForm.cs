/*
 * Supplies the icon index and message that the column-mapping form shows for each source and
 * target column pair, based on SQL Server type compatibility. Both methods test the same cases in
 * the same order: no target column, then data loss, then not compatible, then compatible.
 */
using System.Globalization;
using Devart.SytaTor;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;

namespace App.SqlCompare
{
	internal class ColumnCompatibilityMappingForm : SchemaComparisonCustomColumnMappingForm
	{
		public ColumnCompatibilityMappingForm(Devart.Shell.IIocContainer container)
			: base(container)
		{
		}

		protected override int GetCompatibilityImage(DbColumn sourceColumn, DbColumn targetColumn)
		{
			if (targetColumn == null)
			{
				return 22;
			}

			// The target column is passed first and the source second. DataLoss is tested before
			// Compatible, so a pair whose flags hold both is shown as data loss.
			var flags = new SqlTypesCompatibility().IsTypesCompatible(targetColumn, sourceColumn);
			if ((flags & Devart.SytaTor.ConversionFlags.DataLoss) == Devart.SytaTor.ConversionFlags.DataLoss)
			{
				return 20;
			}

			if ((flags & Devart.SytaTor.ConversionFlags.Compatible) != Devart.SytaTor.ConversionFlags.Compatible)
			{
				return 20;
			}

			return 70;
		}

		protected override string GetCompatibilityMessage(DbColumn sourceColumn, DbColumn targetColumn)
		{
			if (targetColumn == null)
			{
				// Uses the invariant culture, and string.Format inserts the column through its
				// string form.
				return string.Format(CultureInfo.InvariantCulture, CompareSR.ComparisonColumnUnmapped, sourceColumn);
			}

			// Repeats the checks in GetCompatibilityImage in the same order, so the message always
			// matches the icon chosen for the pair.
			var flags = new SqlTypesCompatibility().IsTypesCompatible(targetColumn, sourceColumn);
			if ((flags & Devart.SytaTor.ConversionFlags.DataLoss) == Devart.SytaTor.ConversionFlags.DataLoss)
			{
				return string.Format(CultureInfo.CurrentCulture, CompareSR.SchemaCompareWarning_DataLossDescription, targetColumn.Name);
			}

			if ((flags & Devart.SytaTor.ConversionFlags.Compatible) != Devart.SytaTor.ConversionFlags.Compatible)
			{
				return string.Format(CultureInfo.CurrentCulture, MsSqlSR.SchemaCompareWarning_TableNameRebuild, targetColumn.Name);
			}

			return string.Format(CultureInfo.InvariantCulture, CompareSR.ComparisonColumnCompatible, sourceColumn, targetColumn);
		}
	}
}
