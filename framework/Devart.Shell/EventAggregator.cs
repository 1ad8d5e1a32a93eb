using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// Keeps one instance of each event type, created on first request.
	/// </summary>
	public class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
		{
			lock (events)
			{
				if (!events.TryGetValue(typeof(TEventType), out EventBase existing))
				{
					existing = new TEventType();
					events[typeof(TEventType)] = existing;
				}
				return (TEventType)existing;
			}
		}
	}
}
