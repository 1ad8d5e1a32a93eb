using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor.SqlServer.Profiler
{
    /// <summary>
    /// A profiler element that holds the statistics of the plan operators.
    /// </summary>
    [DebuggerDisplay("Operators Count={Operators.Length}")]
    internal class OperatorsProfilerElement : ProfilerElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorsProfilerElement"/> class from the data reader.
        /// </summary>
        /// <param name="reader">The reader of the operators statistics.</param>
        public OperatorsProfilerElement(IDataReader reader)
            : base(ProfilerElementType.OperatorsStatistics, null)
        {
            List<OperatorProfile> operators = new List<OperatorProfile>();
            while (reader.Read())
            {
                operators.Add(new OperatorProfile(reader));
            }

            this.MergeOperators(operators);
        }

        /// <summary>
        /// Gets the operators statistics.
        /// </summary>
        public OperatorProfile[] Operators { get; private set; }

        /// <summary>
        /// Merges the statistics of the threads that belong to the same operator.
        /// </summary>
        /// <param name="operators">The operators statistics read from the server.</param>
        private void MergeOperators(List<OperatorProfile> operators)
        {
            List<OperatorProfile> threadOperators = null;
            for (int i = 0; i < operators.Count; i++)
            {
                OperatorProfile current = operators[i];
                // Only thread-specific rows start a merge. Rows with the same node identifier are
                // absorbed into the current row and nulled out, so each operator is merged once.
                if (current != null && current.ThreadId > 0)
                {
                    for (int j = 0; j < operators.Count; j++)
                    {
                        if (j != i)
                        {
                            OperatorProfile other = operators[j];
                            if (other != null && other.NodeId == current.NodeId)
                            {
                                if (threadOperators == null)
                                {
                                    threadOperators = new List<OperatorProfile>();
                                }

                                threadOperators.Add(other);
                                operators[j] = null;
                            }
                        }
                    }

                    if (threadOperators != null && threadOperators.Count > 0)
                    {
                        threadOperators.Add(current);
                        // The merged profile replaces the current row, and the list is cleared so
                        // it can be reused for the next node.
                        operators[i] = new OperatorProfile(threadOperators);
                        threadOperators.Clear();
                    }
                }
            }

            // If no merge took place, no entries were nulled, and the list is copied as it is.
            if (threadOperators == null)
            {
                this.Operators = operators.ToArray();
                return;
            }

            this.Operators = operators.Where(o => o != null).ToArray();
        }
    }
}
