namespace Devart.SytaTor.Documenter.GenerationManager
{
	/// <summary>
	/// The stage a command-line progress reports.
	/// </summary>
	internal enum ProgressKind
	{
		Connection,
		Database,
		Generating
	}
}
