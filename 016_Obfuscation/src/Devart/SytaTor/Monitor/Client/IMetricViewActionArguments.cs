namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// What a metric view action's handler is given besides the view; the actions read nothing of
	/// it (callers pass null).
	/// </summary>
	public interface IMetricViewActionArguments
	{
	}
}
