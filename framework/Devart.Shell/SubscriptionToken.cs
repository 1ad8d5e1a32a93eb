using System;

namespace Devart.Shell
{
	/// <summary>
	/// Identifies one subscription of a CompositePresentationEvent; give it back to Unsubscribe.
	/// </summary>
	public class SubscriptionToken : IEquatable<SubscriptionToken>
	{
		private readonly Guid token = Guid.NewGuid();

		public bool Equals(SubscriptionToken other)
		{
			return other != null && token == other.token;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SubscriptionToken);
		}

		public override int GetHashCode()
		{
			return token.GetHashCode();
		}
	}
}
