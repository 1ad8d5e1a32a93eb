using System;
using System.Linq;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// One live snapshot of a running plan: the counters of its nodes.
	/// </summary>
	internal class SnapshotEventArgs : EventArgs
	{
		public SnapshotEventArgs(IEnumerable<OperatorProfile> operators)
		{
			Generals = operators.Select(o => new PopularCounter(o)).ToArray();
		}

		public PopularCounter[] Generals { get; private set; }
	}
}
