using System;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// How far a script has run: the offset in its text where the last batch run ends.
	/// </summary>
	public class ScriptProgressEventArgs : EventArgs
	{
		public ScriptProgressEventArgs(long offset)
		{
			Offset = offset;
		}

		public long Offset { get; private set; }
	}
}
