using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	/// <summary>
	/// An event of an IEventAggregator with a payload of type TPayload. Publish calls the
	/// subscribers on the publisher's thread, in the order they subscribed.
	/// </summary>
	public class CompositePresentationEvent<TPayload> : EventBase
	{
		private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> subscriptions = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

		/// <summary>
		/// Adds the action; the token removes it again.
		/// </summary>
		public SubscriptionToken Subscribe(Action<TPayload> action)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			SubscriptionToken token = new SubscriptionToken();
			lock (subscriptions)
			{
				subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
			}
			return token;
		}

		/// <summary>
		/// Removes the subscription of the token.
		/// </summary>
		public void Unsubscribe(SubscriptionToken token)
		{
			lock (subscriptions)
			{
				subscriptions.RemoveAll(s => s.Key.Equals(token));
			}
		}

		/// <summary>
		/// Removes the first subscription of the action.
		/// </summary>
		public void Unsubscribe(Action<TPayload> action)
		{
			lock (subscriptions)
			{
				int index = subscriptions.FindIndex(s => s.Value == action);
				if (index >= 0)
				{
					subscriptions.RemoveAt(index);
				}
			}
		}

		public bool Contains(SubscriptionToken token)
		{
			lock (subscriptions)
			{
				return subscriptions.Exists(s => s.Key.Equals(token));
			}
		}

		/// <summary>
		/// Calls every subscriber with the payload on the calling thread.
		/// </summary>
		public void Publish(TPayload payload)
		{
			Action<TPayload>[] actions;
			lock (subscriptions)
			{
				actions = subscriptions.ConvertAll(s => s.Value).ToArray();
			}
			foreach (Action<TPayload> action in actions)
			{
				action(payload);
			}
		}
	}
}
