using System.ComponentModel;
using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor
{
	/// <summary>
	/// The "SqlServerQueryExecution" options: how a SQL document runs its queries on SQL Server.
	/// A synchronization executed directly on a database runs at their transaction isolation level.
	/// </summary>
	[OptionGroup(Name = "SqlServerQueryExecution", Feature = "QueryExecutionOptions")]
	public class SqlServerQueryExecutionOptionGroup : OptionGroup
	{
		[DefaultValue(TransactionIsolationLevel.ReadCommitted)]
		public TransactionIsolationLevel TransactionIsolationLevel { get; set; }
	}
}
