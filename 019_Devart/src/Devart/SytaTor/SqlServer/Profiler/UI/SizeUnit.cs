namespace Devart.SytaTor.SqlServer.Profiler.UI
{
	/// <summary>
	/// The units of a data size, each 1024 times the one before it.
	/// </summary>
	internal enum SizeUnit
	{
		B,
		KiB,
		MiB,
		GiB,
		TiB,
		PiB,
		EiB,
		ZiB,
		YiB
	}
}
