namespace Devart.Shell
{
	/// <summary>
	/// The base of the events an IEventAggregator hands out.
	/// </summary>
	public abstract class EventBase
	{
	}
}
