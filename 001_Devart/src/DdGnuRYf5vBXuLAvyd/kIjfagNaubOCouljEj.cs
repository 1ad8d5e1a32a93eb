namespace DdGnuRYf5vBXuLAvyd
{
	/// <summary>
	/// The evaluation locks of one check that the lock timers share: how many locks apply and how
	/// many have expired.
	/// </summary>
	internal class kIjfagNaubOCouljEj
	{
		/// <summary>Locks that apply.</summary>
		internal int JwVcngsUR8;

		/// <summary>Locks that have expired.</summary>
		internal int IDicQjVbMh;

		/// <summary>
		/// Counts one more lock as expired and tells whether the evaluation is now over: every lock
		/// when the settings ask for all of them, otherwise any one.
		/// </summary>
		internal bool Expire(bool allLocks)
		{
			lock (this)
			{
				IDicQjVbMh++;
				return allLocks ? IDicQjVbMh >= JwVcngsUR8 : IDicQjVbMh > 0;
			}
		}
	}
}
