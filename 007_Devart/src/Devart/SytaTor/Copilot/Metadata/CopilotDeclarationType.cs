using Devart.Shell.Common;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Metadata kinds of the assistant that are no declaration kind; their bits lie past those of
	/// DeclarationType, so both serve as keys of one provider map.
	/// </summary>
	public static class CopilotDeclarationType
	{
		public static readonly BitSet AllObjectsNames = new BitSet(1000);

		public static readonly BitSet Ddl = new BitSet(1001);
	}
}
