namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// How IDbObjectNameGenerator makes a name unique: NoParam adds no number to it.
	/// </summary>
	internal enum AppendIndexerOptions
	{
		NoParam
	}
}
