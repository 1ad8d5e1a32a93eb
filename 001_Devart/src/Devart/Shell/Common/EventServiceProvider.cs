using System;
using System.Collections.Generic;

namespace Devart.Shell.Common
{
	/// <summary>
	/// The process's events by type: FltRWNm084 gives the one provider, GetEvent the one event
	/// object of each type, through which publishers and subscribers meet.
	/// </summary>
	internal class EventServiceProvider
	{
		private static readonly EventServiceProvider Instance = new EventServiceProvider();

		private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

		public static EventServiceProvider FltRWNm084()
		{
			return Instance;
		}

		public TEvent GetEvent<TEvent>() where TEvent : new()
		{
			lock (events)
			{
				object value;
				if (!events.TryGetValue(typeof(TEvent), out value))
				{
					value = new TEvent();
					events.Add(typeof(TEvent), value);
				}
				return (TEvent)value;
			}
		}
	}
}
