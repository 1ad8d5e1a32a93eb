using System;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Where a provider's compare commands go: their command group, the prefix of their context
	/// names and the provider whose container holds the compare parts.
	/// </summary>
	public abstract class CompareUIConsts
	{
		public abstract string CommandGroup { get; }

		public abstract string ContextPrefix { get; }

		public abstract Guid ProviderId { get; }
	}
}
