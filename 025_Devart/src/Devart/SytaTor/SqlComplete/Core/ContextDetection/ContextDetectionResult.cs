using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
	/// <summary>
	/// The place at the caret and the name written there: its qualifier parts and the part being
	/// written, which starts at NameStart.
	/// </summary>
	internal class ContextDetectionResult
	{
		public ContextDetectionResult(CodeContexts context, IList<string> qualifier, string prefix, int nameStart)
		{
			Context = context;
			Qualifier = qualifier;
			Prefix = prefix;
			NameStart = nameStart;
		}

		public CodeContexts Context { get; private set; }

		public IList<string> Qualifier { get; private set; }

		public string Prefix { get; private set; }

		/// <summary>
		/// The offset in the text where the part being written starts.
		/// </summary>
		public int NameStart { get; private set; }
	}
}
