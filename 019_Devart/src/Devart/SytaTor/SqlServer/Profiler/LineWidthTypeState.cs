namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// What a plan link's width shows: the rows or the data size flowing through it.
	/// </summary>
	internal enum LineWidthTypeState
	{
		LineWidthRows,
		LineWidthDataSize
	}
}
