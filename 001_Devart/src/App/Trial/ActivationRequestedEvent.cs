using System;
using System.Collections.Generic;

namespace App.Trial
{
	/// <summary>
	/// Raised when the user asks to activate the product; the subscribers run in the order they
	/// subscribed, on the publisher's thread, so the request's result is set when Publish returns.
	/// </summary>
	internal class ActivationRequestedEvent
	{
		private readonly List<Action<ActivationRequest>> handlers = new List<Action<ActivationRequest>>();

		public void Subscribe(Action<ActivationRequest> handler)
		{
			lock (handlers)
			{
				handlers.Add(handler);
			}
		}

		public void Unsubscribe(Action<ActivationRequest> handler)
		{
			lock (handlers)
			{
				handlers.Remove(handler);
			}
		}

		public void Publish(ActivationRequest request)
		{
			Action<ActivationRequest>[] current;
			lock (handlers)
			{
				current = handlers.ToArray();
			}
			foreach (Action<ActivationRequest> handler in current)
			{
				handler(request);
			}
		}
	}
}
