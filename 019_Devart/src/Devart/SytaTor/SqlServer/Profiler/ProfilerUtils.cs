/*
 * Flattens an execution-plan tree into its operations and turns their figures into display values.
 * GetOperations walks the tree below the given plan node. Its overload with out parameters sums
 * estimated CPU and I/O cost over that list, and GetOperationsWithTotals or ApplyCostTotals then
 * hands the sums to each relational operation. The colour helpers map cost shares, row counts and
 * estimate-versus-actual gaps to semi-transparent colours from the current visual style.
 * ToDataSize scales a byte count into a value and unit.
 */
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.UI;
using Devart.Shell;
using DevExpress.Utils;

namespace Devart.SytaTor.SqlServer.Profiler
{
	public class ProfilerUtils
	{
		public const int MaxHintWidth = 400;

		/// <summary>
		/// An empty list, or one without relational operations, gives false.
		/// </summary>
		internal static bool HasActualRows(List<AbstractCellTreeListData> operations)
		{
			foreach (AbstractCellTreeListData operation in operations)
			{
				RelOperationViewModel relOperationViewModel = operation as RelOperationViewModel;
				if (relOperationViewModel != null && relOperationViewModel.HasActualRows)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The list is in pre-order: each node comes before its children, and siblings keep their
		/// order.
		/// </summary>
		internal static List<AbstractCellTreeListData> GetOperations(AbstractCellTreeListData plan)
		{
			List<AbstractCellTreeListData> list = new List<AbstractCellTreeListData>();
			CollectOperations(plan, list, isRoot: true);
			return list;
		}

		/// <summary>
		/// The totals must cover the whole list before any operation receives them, so summing
		/// finishes before the update pass starts.
		/// </summary>
		internal static List<AbstractCellTreeListData> GetOperationsWithTotals(AbstractCellTreeListData plan)
		{
			double totalCpuCost;
			double totalIoCost;
			List<AbstractCellTreeListData> operations = GetOperations(plan, out totalCpuCost, out totalIoCost);
			operations.ForEach(delegate(AbstractCellTreeListData m)
			{
				UpdateTotalValues(m, totalCpuCost, totalIoCost);
			});
			return operations;
		}

		internal static List<AbstractCellTreeListData> GetOperations(AbstractCellTreeListData plan, out double totalCpuCost, out double totalIoCost)
		{
			List<AbstractCellTreeListData> list = GetOperations(plan);
			double cpuCost = 0.0;
			double ioCost = 0.0;
			// Every collected node adds its estimates, not only relational operations; an empty
			// plan gives totals of 0.
			list.ToList().ForEach(delegate(AbstractCellTreeListData m)
			{
				cpuCost += m.EstCPUCostValue;
				ioCost += m.EstIOCostValue;
			});
			totalCpuCost = cpuCost;
			totalIoCost = ioCost;
			return list;
		}

		internal static void UpdateTotalValues(AbstractCellTreeListData operation, double totalCpuCost, double totalIoCost)
		{
			RelOperationViewModel relOperationViewModel = operation as RelOperationViewModel;
			if (relOperationViewModel != null)
			{
				relOperationViewModel.UpdateTotalValues(totalCpuCost, totalIoCost);
			}
		}

		/// <summary>
		/// The CPU and I/O cost totals of the plan's operations, which ApplyCostTotals gives each
		/// operation before the plan diagram draws it.
		/// </summary>
		internal static void GetCostTotals(AbstractCellTreeListData plan, out double totalCpuCost, out double totalIoCost)
		{
			// The collected list is discarded; only the sums are kept.
			GetOperations(plan, out totalCpuCost, out totalIoCost);
		}

		internal static void ApplyCostTotals(AbstractCellTreeListData operation, double totalCpuCost, double totalIoCost)
		{
			UpdateTotalValues(operation, totalCpuCost, totalIoCost);
		}

		/// <summary>
		/// The colour of a statement's share (in percent) of its batch's cost; Color.Empty under 1 %.
		/// </summary>
		internal static Color GetCPUTimeColor(double percent)
		{
			return GetCostColorByPercent(percent);
		}

		/// <summary>
		/// Colours a row-count cell by how far actual rows stray from the estimate. Only relational
		/// operations with actual rows qualify, and only when either count exceeds 100, which also
		/// keeps the divisor non-zero.
		/// </summary>
		internal static bool TryGetRowsMismatchColor(AbstractCellTreeListData operation, out Color color)
		{
			RelOperationViewModel relOperationViewModel = operation as RelOperationViewModel;
			if (relOperationViewModel == null)
			{
				color = Color.Empty;
				return false;
			}
			if (relOperationViewModel.HasActualRows && (relOperationViewModel.ActualRows > 100L || relOperationViewModel.EstRows > 100L))
			{
				// The smaller count is divided by the larger, so the ratio lies in [0, 1] whatever
				// the direction of the error. For example, 500 actual rows against 1000 estimated
				// gives 0.5. Within 10 % no colour is shown.
				double ratio = ((relOperationViewModel.ActualRows >= relOperationViewModel.EstRows) ? ((double)relOperationViewModel.EstRows / (double)relOperationViewModel.ActualRows) : ((double)relOperationViewModel.ActualRows / (double)relOperationViewModel.EstRows));
				if (ratio > 0.9)
				{
					color = Color.Empty;
					return false;
				}
				Color baseColor = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostExtremelyHigh);
				// Below 0.1, a gap of more than tenfold, the style's extremely-high cost colour is
				// used.
				if (ratio < 0.1)
				{
					color = Color.FromArgb(125, baseColor);
				}
				else
				{
					// Between 0.1 and 0.9 the colour slides linearly from (243, 244, 37) at 0.9 to
					// (197, 22, 28) at 0.1; a ratio of 0.5 gives red 220 and green 133.
					int red = 243;
					int green = 244;
					int blue = 37;
					red -= (int)System.Math.Round(46.0 * (0.9 - ratio) / 0.8);
					green -= (int)System.Math.Round(222.0 * (0.9 - ratio) / 0.8);
					blue -= (int)System.Math.Round(9.0 * (0.9 - ratio) / 0.8);
					color = Color.FromArgb(125, red, green, blue);
				}
				return true;
			}
			color = Color.Empty;
			return false;
		}

		internal static void SetCellAppearance(AppearanceObject appearance, string fieldName, AbstractCellTreeListData operation)
		{
			// The heavy-operation highlight takes precedence over the row-mismatch colour. Alpha
			// 50 replaces the alpha of either source colour, including the 125 set by
			// TryGetRowsMismatchColor.
			if (IsHeavyOperation(operation))
			{
				appearance.BackColor = Color.FromArgb(50, ServiceManager.VisualStyle.GetColor(SkinColors.cQpHighlight));
			}
			else if (fieldName == "ActualRows" || fieldName == "EstRows")
			{
				Color mismatchColor;
				if (TryGetRowsMismatchColor(operation, out mismatchColor))
				{
					appearance.BackColor = Color.FromArgb(50, mismatchColor);
				}
			}
			// Flag columns are centred; every other column is far-aligned.
			if (fieldName == "Parallel" || fieldName == "Partitioned" || fieldName == "Ordered" || fieldName == "Partitioned")
			{
				appearance.TextOptions.HAlignment = HorzAlignment.Center;
			}
			else
			{
				appearance.TextOptions.HAlignment = HorzAlignment.Far;
			}
		}

		/// <summary>
		/// Heavy means resource-consuming with at least 100 rows; actual rows are preferred to the
		/// estimate when present.
		/// </summary>
		internal static bool IsHeavyOperation(AbstractCellTreeListData operation)
		{
			RelOperationViewModel relOperationViewModel = operation as RelOperationViewModel;
			if (relOperationViewModel == null)
			{
				return false;
			}
			if (relOperationViewModel.IsResourceConsumingOperation())
			{
				if (relOperationViewModel.HasActualRows)
				{
					return relOperationViewModel.ActualRows >= 100;
				}
				return relOperationViewModel.EstRows >= 100;
			}
			return false;
		}

		/// <summary>
		/// Applies the same test as IsHeavyOperation and also returns the row count. For a
		/// resource-consuming operation under 100 rows, rows holds that count although the result
		/// is false; otherwise it stays 0.
		/// </summary>
		internal static bool TryGetHeavyOperationRows(AbstractCellTreeListData operation, out ulong rows)
		{
			rows = 0uL;
			RelOperationViewModel relOperationViewModel = operation as RelOperationViewModel;
			if (relOperationViewModel == null)
			{
				return false;
			}
			if (relOperationViewModel.IsResourceConsumingOperation())
			{
				if (relOperationViewModel.HasActualRows)
				{
					rows = relOperationViewModel.ActualRows;
				}
				else
				{
					rows = relOperationViewModel.EstRows;
				}
				return rows >= 100;
			}
			return false;
		}

		internal static Color GetCostColorByRatio(double ratio)
		{
			return GetCostColorByPercent(ratio * 100.0);
		}

		/// <summary>
		/// Bands: under 1 % none, up to 3 % extremely low, up to 15 % low, up to 20 % medium, up to
		/// 60 % high, and above that extremely high. Every colour gets alpha 100.
		/// </summary>
		internal static Color GetCostColorByPercent(double percent)
		{
			if (percent < 1.0)
			{
				return Color.Empty;
			}
			if (percent > 100.0)
			{
				percent = 100.0;
			}
			Color color;
			if (percent <= 3.0)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostExtremelyLow);
			}
			else if (percent <= 15.0)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostLow);
			}
			else if (percent <= 20.0)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostMedium);
			}
			else if (percent <= 60.0)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostHigh);
			}
			else
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostExtremelyHigh);
			}
			return Color.FromArgb(100, color);
		}

		/// <summary>
		/// Uses an inverted scale, where a small ratio gets the strongest colour. The ratio becomes
		/// a percentage rounded up, so 0.101 becomes 11 and the extremely-high colour, 0.5 becomes
		/// 50 and medium, and 0.9 lands above 80 and gets the low colour. NaN or exactly 0 gives no
		/// colour.
		/// </summary>
		internal static Color GetCostLevelColor(double ratio)
		{
			if (double.IsNaN(ratio))
			{
				return Color.Empty;
			}
			int num = System.Convert.ToInt32(System.Math.Ceiling(ratio * 100.0));
			if (num == 0)
			{
				return Color.Empty;
			}
			if (num > 100)
			{
				num = 100;
			}
			Color color;
			if (0 < num && num <= 15)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostExtremelyHigh);
			}
			else if (num <= 33)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostHigh);
			}
			else if (num <= 66)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostMedium);
			}
			else if (num <= 80)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cQpHighlight);
			}
			else
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostLow);
			}
			return Color.FromArgb(100, color);
		}

		/// <summary>
		/// Under 100 rows there is no colour; up to 1000 low, up to 10,000 the highlight colour, up
		/// to 100,000 high, and above that extremely high.
		/// </summary>
		internal static Color GetRowCountColor(ulong rows)
		{
			if (rows < 100)
			{
				return Color.Empty;
			}
			Color color;
			if (rows > 100000)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostExtremelyHigh);
			}
			else if (rows > 10000)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostHigh);
			}
			else if (rows > 1000)
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cQpHighlight);
			}
			else
			{
				color = ServiceManager.VisualStyle.GetColor(SkinColors.cOperationCostLow);
			}
			return Color.FromArgb(100, color);
		}

		/// <summary>
		/// The size in bytes as text with its unit ("3 KiB").
		/// </summary>
		internal static string FormatSize(double size)
		{
			return ToDataSize(size).ToString();
		}

		/// <summary>
		/// NaN gives the default: value 0 and unit value 0.
		/// </summary>
		internal static DataSize ToDataSize(double size)
		{
			DataSize result = default(DataSize);
			if (double.IsNaN(size))
			{
				return result;
			}
			try
			{
				// Convert.ToUInt64 rounds to the nearest whole byte and throws OverflowException
				// beyond the ulong range; such values are scaled in double precision instead.
				result.Value = System.Convert.ToUInt64(size);
			}
			catch (System.OverflowException)
			{
				ScaleLargeSize(ref result, size);
				return result;
			}
			if (result.Value < 2000)
			{
				return result;
			}
			ulong num = result.Value;
			ulong num2 = num;
			// Each step moves one unit up and divides by 1024. num keeps one extra bit (value /
			// 512), so num - num2 is the quotient rounded half up. For 3000 bytes, num = 5 and
			// num2 = 2, giving 3 in the next unit. The loop stops once the quotient is at most
			// 1999.
			do
			{
				result.Unit++;
				num = num2 >> 9;
				num2 = num >> 1;
			}
			while (num2 > 1999);
			result.Value = num - num2;
			return result;
		}

		/// <summary>
		/// Double-precision form of the same loop for sizes too large for ulong. Here num - num2
		/// equals num2 exactly, so rounding is left to Convert.ToUInt64.
		/// </summary>
		private static void ScaleLargeSize(ref DataSize dataSize, double size)
		{
			double num = size;
			double num2 = num;
			do
			{
				dataSize.Unit++;
				num = num2 / 512.0;
				num2 = num / 2.0;
			}
			while (num2 > 1999.0);
			dataSize.Value = System.Convert.ToUInt64(num - num2);
		}

		/// <summary>
		/// Recursion depth equals tree depth; a node whose GetChildren returns null is treated as a
		/// leaf.
		/// </summary>
		private static void CollectOperations(AbstractCellTreeListData operation, List<AbstractCellTreeListData> operations, bool isRoot)
		{
			if (!isRoot && OperationViewModelHelper.IsOperation(operation))
			{
				operations.Add(operation);
			}
			List<AbstractCellTreeListData> list = operation.GetChildren();
			if (list == null)
			{
				return;
			}
			foreach (AbstractCellTreeListData item in list)
			{
				CollectOperations(item, operations, isRoot: false);
			}
		}
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct DataSize
	{
		public ulong Value;

		public SizeUnit Unit;

		public override string ToString()
		{
			// Unit values above 8 print as the YiB name followed by '>'.
			return string.Format("{0} {1}", Value, (int)Unit > 8 ? (SizeUnit.YiB.ToString() + ">") : Unit.ToString());
		}
	}
}
