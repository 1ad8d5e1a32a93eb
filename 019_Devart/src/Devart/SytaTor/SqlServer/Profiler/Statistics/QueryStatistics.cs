using System;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics
{
    /// <summary>
    /// Represents full statistics for a particular query execution.
    /// </summary>
    [Serializable]
    public class QueryStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryStatistics"/> class.
        /// </summary>
        public QueryStatistics()
        {
            InputOutputStatistics = new List<InputOutputReport>();
        }

        /// <summary>
        /// Gets or sets the parse and compile time statistic.
        /// </summary>
        /// <value>The parse and compile time statistic.</value>
        public ParseAndCompileTimeReport ParseAndCompileTimeStatistic { get; set; }

        /// <summary>
        /// Gets or sets the execution time statistic.
        /// </summary>
        /// <value>The execution time statistic.</value>
        public ExecutionTimeReport ExecutionTimeStatistic { get; set; }

        /// <summary>
        /// Gets or sets the input output statistics.
        /// </summary>
        /// <value>The input output statistic.</value>
        public List<InputOutputReport> InputOutputStatistics { get; set; }

        /// <summary>
        /// Adds the input statistics.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="reports">The reports.</param>
        /// <returns></returns>
        public static QueryStatistics operator +(QueryStatistics left, List<InputOutputReport> reports)
        {
            // Each incoming report is merged into the existing entry for the same table, or
            // appended as a copy when no entry matches, so repeated runs total per table instead
            // of duplicating rows. The left instance is changed in place and returned.
            foreach (InputOutputReport right in reports)
            {
                InputOutputReport leftReport = null;
                foreach (InputOutputReport report in left.InputOutputStatistics)
                {
                    // Table names are compared with ordinal, case-sensitive equality, so names
                    // differing only in case count as separate tables. A null TableName on an
                    // existing entry throws here.
                    if (report.TableName.Equals(right.TableName))
                    {
                        leftReport = report;
                        break;
                    }
                }
                // Copying the report keeps later merges from changing the caller's object. When a
                // match exists, the addition result is assigned only to the local variable;
                // whether the stored entry changes depends on how the InputOutputReport operator
                // works.
                if (leftReport == null) 
                    left.InputOutputStatistics.Add(new InputOutputReport(right));
                else 
                    leftReport += right;
            }

            return left;
        }

        /// <summary>
        /// Adds the execution time statistics.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="report">The report.</param>
        /// <returns></returns>
        public static QueryStatistics operator +(QueryStatistics left, ExecutionTimeReport report)
        {
            // The result of the report's own addition operator replaces the stored value, so a
            // null starting value is handled however that operator handles null.
            left.ExecutionTimeStatistic += report;
            return left;
        }

        /// <summary>
        /// Adds the parse and compile time statistics.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="report">The report.</param>
        /// <returns></returns>
        public static QueryStatistics operator +(QueryStatistics left, ParseAndCompileTimeReport report)
        {
            left.ParseAndCompileTimeStatistic += report;
            return left;
        }

        /// <summary>
        /// Adds the input statistics.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="report">The report.</param>
        /// <returns></returns>
        public static QueryStatistics operator +(QueryStatistics left, InputOutputReport report)
        {
            // Unlike the list overload, this appends without merging by table name, so adding the
            // same table twice gives two rows.
            left.InputOutputStatistics.Add(report);
            return left;
        }

        /// <summary>
        /// Adds the specified left.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static QueryStatistics operator +(QueryStatistics left, QueryStatistics right)
        {
            // Order matters only in that all three parts are folded into left. Right is read but
            // never changed.
            left += right.ExecutionTimeStatistic;
            left += right.ParseAndCompileTimeStatistic;
            left += right.InputOutputStatistics;
            return left;
        }
    }
}
