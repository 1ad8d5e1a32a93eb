namespace Devart.Shell
{
	/// <summary>
	/// A wizard the modules register by name (e.g. builder.Register&lt;T, IWizard&gt;("DataExportWizard"))
	/// and the shell resolves to run it.
	/// </summary>
	public interface IWizard
	{
		/// <summary>
		/// Shows the wizard and runs what the user chose in it.
		/// </summary>
		void Execute();
	}
}
