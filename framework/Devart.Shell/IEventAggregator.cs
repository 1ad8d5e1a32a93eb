namespace Devart.Shell
{
	/// <summary>
	/// Hands out one instance of each event type, so publishers and subscribers meet through it.
	/// </summary>
	public interface IEventAggregator
	{
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}
}
