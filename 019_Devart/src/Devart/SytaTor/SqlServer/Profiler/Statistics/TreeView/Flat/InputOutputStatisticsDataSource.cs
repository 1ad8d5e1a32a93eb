using System.Collections.Generic;
using Devart.SytaTor.SqlServer.Profiler.Statistics;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Flat
{
    /// <summary>
    /// Represents a source of input output statistics information
    /// </summary>
    internal class InputOutputStatisticsDataSource
    {
        /// <summary>
        /// Read-only view over a QueryStatistics that shapes it into totals and grid rows.
        /// </summary>
        private QueryStatistics statistics;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputOutputStatisticsDataSource"/> class.
        /// </summary>
        /// <param name="statistics">The statistics.</param>
        public InputOutputStatisticsDataSource(QueryStatistics statistics)
        {
            Statistics = statistics;
        }

        /// <summary>
        /// Gets the internal statistics representation object.
        /// </summary>
        /// <value>query statistics</value>
        public QueryStatistics Statistics
        {
            get { return statistics; }
            private set { statistics = value; }
        }

        /// <summary>
        /// Gets the Elapsed Time
        /// </summary>
        public int ElapsedTime
        {
            // Throws if no execution time report has been added yet.
            get { return Statistics.ExecutionTimeStatistic.ElapsedTime; }
        }

        /// <summary>
        /// Gets the Total Logical Reads
        /// </summary>
        public int TotalLogicalReads
        {
            get
            {
                // Sums logical reads over all tables. An empty list gives 0, and the int sum can
                // overflow silently for very large totals.
                int result = 0;
                foreach (InputOutputReport report in Statistics.InputOutputStatistics)
                {
                    result += report.LogicalReads;
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        public IEnumerable<object[]> Values
        {
            get
            {
                List<object[]> result = new List<object[]>();

                foreach (InputOutputReport report in Statistics.InputOutputStatistics)
                {
                    // The order of values here sets the column order of the grid and must match
                    // its column definitions.
                    result.Add(new object[] { report.TableName  
                                            , report.ScanCount
                                            , report.LogicalReads
                                            , report.PhysicalReads
                                            , report.ReadAheadReads                                        
                                            , report.LobLogicalReads
                                            , report.LobPhysicalReads
                                            , report.LobReadAheadReads});
                }

                return result;
            }
        }
    }
}
