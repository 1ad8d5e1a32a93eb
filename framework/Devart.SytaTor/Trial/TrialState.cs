using System;
using System.Globalization;
using System.IO;

namespace Devart.SytaTor.Trial
{
	/// <summary>
	/// The evaluation period of the product. Its one stored value is the day the evaluation
	/// started, kept in a file (<see cref="StorePath"/>); the first read with no file starts the
	/// evaluation on that day and stores it. A stored day after today (a clock set back) counts
	/// as an expired evaluation. The evaluation grants no licence: it only drives the trial
	/// dialog's days.
	/// </summary>
	public static class TrialState
	{
		/// <summary>
		/// The length of the evaluation in days.
		/// </summary>
		public const int TrialDays = 30;

		private const string DateFormat = "yyyy-MM-dd";

		private static string storePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SytaTor"), "evaluation.txt");

		/// <summary>
		/// The file that keeps the evaluation's start day (one line, yyyy-MM-dd); by default in the
		/// user's local application data folder.
		/// </summary>
		public static string StorePath
		{
			get
			{
				return storePath;
			}
			set
			{
				storePath = value;
			}
		}

		/// <summary>
		/// The day the evaluation started; today when none is stored yet (and then stored). An
		/// unreadable store counts as no store.
		/// </summary>
		public static DateTime StartDate
		{
			get
			{
				DateTime start;
				if (TryReadStart(out start))
				{
					return start;
				}
				start = DateTime.Today;
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
					File.WriteAllText(StorePath, start.ToString(DateFormat, CultureInfo.InvariantCulture));
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
				return start;
			}
		}

		/// <summary>
		/// The days of the evaluation used so far, the start day counted as day 1.
		/// </summary>
		public static int KlcNKqjVfl()
		{
			return (DateTime.Today - StartDate.Date).Days + 1;
		}

		/// <summary>
		/// The length of the evaluation in days.
		/// </summary>
		public static int JPONtRtSCk()
		{
			return TrialDays;
		}

		/// <summary>
		/// True once more days are used than the evaluation has, or when the stored start lies in
		/// the future.
		/// </summary>
		public static bool L4qNidN6j7()
		{
			int passed = KlcNKqjVfl();
			return passed > JPONtRtSCk() || passed < 1;
		}

		private static bool TryReadStart(out DateTime start)
		{
			start = DateTime.MinValue;
			try
			{
				if (!File.Exists(StorePath))
				{
					return false;
				}
				// A stored value that is no day counts as a start one evaluation before today (a
				// day that can still be counted back from today): the evaluation is over rather
				// than started again.
				string text = File.ReadAllText(StorePath).Trim();
				if (!DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
				{
					start = DateTime.Today.AddDays(-TrialDays);
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
