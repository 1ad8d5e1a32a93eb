using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The kind of backup a synchronization makes of the target first.
	/// </summary>
	public enum SyncBackupType
	{
		[StringValue("FULL")]
		Full,

		[StringValue("DIFFERENTIAL")]
		Differential,

		[StringValue("COPY_ONLY")]
		CopyOnly
	}
}
