namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// Which side of a Service Broker conversation may send a message type of a contract.
	/// </summary>
	public enum SendByType
	{
		Initiator,
		Target,
		Any
	}
}
