namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a Service Broker queue of SQL Server.
	/// </summary>
	public class SqlQueueModel : DbObjectModel
	{
		public SqlQueueModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Queue, location)
		{
		}

		/// <summary>
		/// STATUS: whether messages can be put on the queue.
		/// </summary>
		public bool QueueStatus { get; set; }

		public bool Retention { get; set; }

		public int MaxQueueReaders { get; set; }

		public bool ActivationStatus { get; set; }

		public bool PoisonMessageHandling { get; set; }

		/// <summary>
		/// The EXECUTE AS principal of the activation procedure (OWNER or a user name).
		/// </summary>
		public string ExecuteAs { get; set; }
	}
}
