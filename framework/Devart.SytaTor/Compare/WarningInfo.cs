using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A warning of a synchronization script (e.g. a change that can lose data).
	/// </summary>
	public class WarningInfo
	{
		public WarningInfo(ErrorCategory category, string description)
		{
			Category = category;
			Description = description;
		}

		public ErrorCategory Category { get; private set; }

		public string Description { get; private set; }
	}
}
