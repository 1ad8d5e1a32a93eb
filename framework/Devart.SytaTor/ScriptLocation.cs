using System;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// A place in a script: the document (Moniker) and the text range (Span).
	/// </summary>
	public class ScriptLocation : ILocation
	{
		public ScriptLocation(Guid provider, string moniker, TextSpan span, LocationType type)
		{
			Provider = provider;
			Moniker = moniker;
			Span = span;
			Type = type;
		}

		public Guid Provider { get; private set; }

		public string Moniker { get; private set; }

		public TextSpan Span { get; private set; }

		public LocationType Type { get; private set; }
	}
}
