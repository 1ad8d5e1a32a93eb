namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// Tells whether an attribute of a command-line settings editor can be used with the values
	/// the editor holds (e.g. "execute" only once a script file is chosen).
	/// </summary>
	public delegate bool AttributeDependencyChecker(BaseCommandLineParameters parameters);
}
